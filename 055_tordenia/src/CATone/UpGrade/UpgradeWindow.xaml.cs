/*
 * Shows one grid row per upgradable program, and runs upgrade, restore and service checks for each
 * row while reporting their progress. Loading fetches the program list on a background thread,
 * then builds the rows on the UI thread. Each program object keeps references to its own row's
 * controls and raises Upgraded and Restored events. The handlers for those events marshal back to
 * the dispatcher to update the row. In upgrade-all mode, _btnList and _upgradeBalance count the
 * outstanding rows, so the "upgrade all" button is enabled again only after every row has finished
 * or been skipped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using tordenia.CATone.UpGrade.Models;
using tordenia.Util;

namespace tordenia.CATone.UpGrade
{
	public partial class UpgradeWindow : Page
	{
		/// <summary>
		/// Holds the per-row upgrade buttons in row order, so that BtnAll_OnClick can trigger each
		/// one.
		/// </summary>
		private readonly List<Button> _btnList = new List<Button>();
		/// <summary>
		/// Set when the user starts upgrade-all. While set, each finished or skipped row counts
		/// down _upgradeBalance.
		/// </summary>
		private bool _isUpgradeAll;
		/// <summary>
		/// Counts the rows still outstanding in upgrade-all mode. It starts at _btnList.Count, and
		/// when it reaches zero BtnAll is enabled again.
		/// </summary>
		private int _upgradeBalance;
		/// <summary>
		/// Its token is passed to ExecUpgrade for each queued upgrade.
		/// </summary>
		private readonly CancellationTokenSource _cts = new CancellationTokenSource();

		public UpgradeWindow()
		{
			InitializeComponent();
			// Shows the busy indicator until Window_OnLoaded has built the rows and swaps the two
			// visibilities.
			ProgBusy.Visibility = Visibility.Visible;
			SvContent.Visibility = Visibility.Collapsed;
		}
        
		// 窗口被加载
		private void Window_OnLoaded(object sender, RoutedEventArgs e)
		{
			// Reads the manager's program list on a background thread so the page stays
			// responsive. IsBackground means this thread does not keep the process alive.
			new Thread(() =>
			{
				try
				{
					var programs = UpgradeManager.GetManager().Programs;
					// Grid controls can only be touched on the UI thread, so the rows are built
					// through the dispatcher. The surrounding try covers only the fetch and the
					// queuing; Init has its own catch.
					this.Dispatcher.BeginInvoke(new Action(() =>
					{
						// Appends the program count to the existing title, so a title "X" with
						// three programs becomes "X(3)".
						Title = string.Format("{0}({1})", Title, programs.Count);
						Init(programs, Grid2);
						ProgBusy.Visibility = Visibility.Collapsed;
						SvContent.Visibility = Visibility.Visible;
					}));
				}
				catch (Exception ex)
				{
					Logger.GetRoot().Error("升级界面初始化时出现错误：", ex);
				}
			}) { IsBackground = true }.Start();
		}

		private void Init(List<UpgradeProgram> programs, Grid g)
		{
			// With no programs the grid is left without rows or columns. The caller still hides
			// the busy indicator and shows the empty content.
			if (programs == null || programs.Count == 0) return;
			InitRows(programs.Count, g);
			InitColumns(4, g);
			try
			{
				for (var i = 0; i < programs.Count; i++)
				{
					var program = programs[i];
					var label1 = new Label();
					// Web programs are listed by site domain and all other programs by name. The
					// tooltip shows the old install path.
					label1.Content = string.Format("{0}", programs[i].ProgramType == UpgradeProgramType.Web ? programs[i].SiteDomain : programs[i].ProgramName);
					label1.ToolTip = string.Format("{0}", programs[i].OldProgramPath);
					label1.VerticalAlignment = VerticalAlignment.Center;
					g.Children.Add(label1);
					Grid.SetColumn(label1, 0);
					Grid.SetRow(label1, i);

					var label2 = new Label();
					label2.VerticalAlignment = VerticalAlignment.Top;
					label2.Margin = new Thickness(5);
					label2.Content = string.Format("{0} => {1}", programs[i].OldProgramVersion, programs[i].NewProgramVersion);
					label2.ToolTip = string.Format("{0} => {1}", programs[i].OldProgramVersion, programs[i].NewProgramVersion);
					label2.VerticalAlignment = VerticalAlignment.Center;
					g.Children.Add(label2);
					Grid.SetColumn(label2, 1);
					Grid.SetRow(label2, i);

					var textBox1 = new TextBlock();
					textBox1.VerticalAlignment = VerticalAlignment.Top;
					textBox1.Margin = new Thickness(5);
					// The status text sits at the top of column 2 and the progress bar at the
					// bottom of the same cell, so both share one row.
					textBox1.Text = string.Format("已更新{0}个文件，总共{1}...0%", programs[i].ProgressBarValue, programs[i].ProgressBarLength);
					g.Children.Add(textBox1);
					Grid.SetColumn(textBox1, 2);
					Grid.SetRow(textBox1, i);

					var pb = new ProgressBar();
					pb.Width = 200;
					pb.Height = 10;
					pb.VerticalAlignment = VerticalAlignment.Bottom;
					pb.HorizontalAlignment = HorizontalAlignment.Left;
					pb.Margin = new Thickness(5);
					g.Children.Add(pb);
					Grid.SetColumn(pb, 2);
					Grid.SetRow(pb, i);

					var thisBtn = new Button();
					// Tag carries the program so BtnUpgrade_Click can find it from the sender
					// alone.
					thisBtn.Tag = program;
					thisBtn.Width = 50;
					thisBtn.Height = 30;
					thisBtn.Content = "升级";
					thisBtn.Name = "BtnUp" + i;
					thisBtn.Click += BtnUpgrade_Click;
					thisBtn.HorizontalAlignment = HorizontalAlignment.Left;
					thisBtn.Margin = new Thickness(5);
					g.Children.Add(thisBtn);
					Grid.SetColumn(thisBtn, 3);
					Grid.SetRow(thisBtn, i);
					_btnList.Add(thisBtn);

					// Puts the "..." button in the same cell as the upgrade button, column 3.
					InitPopMenu(g, i, 3, program);

					// These references let the event handlers and the Exec* methods update this
					// row's controls later without searching the grid.
					program.UpgradeButton = thisBtn;
					program.TextBlock = textBox1;
					program.ProgressBar = pb;
					program.VersionLabel = label2;
					program.Upgraded += UpgradeProgram_OnUpgraded;
					program.Restored += UpgradeProgram_OnRestored;
				}
			}
			catch (Exception ex)
			{
				Logger.GetRoot().Error("升级程序列表初始化时出现错误：", ex);
			}
		}

		private void InitRows(int rowCount, Grid g)
		{
			// Adds one Auto-height row per program, so each row sizes to its tallest control.
			while (rowCount-- > 0)
			{
				var rd = new RowDefinition();
				rd.Height = new GridLength(0, GridUnitType.Auto);
				g.RowDefinitions.Add(rd);
			}
		}

		private void InitColumns(int colCount, Grid g)
		{
			// colCount is decremented before the body runs, so with 4 the loop sees 3, 2, 1, 0.
			// The columns therefore get widths 150, 160, 350 and 120: name, version, progress and
			// buttons. With a larger count, the extra leading columns fall into the 350 branch.
			while (colCount-- > 0)
			{
				var cd = new ColumnDefinition();
				if (colCount == 0)
				{
					cd.Width = new GridLength(120);
				}
				else if (colCount == 3)
				{
					cd.Width = new GridLength(150);
				}
				else if (colCount == 2)
				{
					cd.Width = new GridLength(160);
				}
				else
				{
					cd.Width = new GridLength(350);
				}
				g.ColumnDefinitions.Add(cd);
			}
		}

		private void InitPopMenu(Grid g, int romIndex, int colIndex, UpgradeProgram program)
		{
			var thisBtn = new Button();
			thisBtn.Tag = program;
			thisBtn.Width = 50;
			thisBtn.Height = 30;
			// The 60-pixel left margin places this 50-wide button to the right of the upgrade
			// button, which spans 5 to 55 in the same 120-wide cell.
			thisBtn.Margin = new Thickness(60, 0, 0, 0);
			thisBtn.Content = "...";
			thisBtn.Name = "BtnPop" + romIndex;
			thisBtn.Click += BtnPop_Click;
			thisBtn.HorizontalAlignment = HorizontalAlignment.Left;
			g.Children.Add(thisBtn);
			Grid.SetColumn(thisBtn, colIndex);
			Grid.SetRow(thisBtn, romIndex);
			program.OtherButton = thisBtn;

			// Every item carries the program in Tag and a string code in DataContext.
			// PopMenuItem_OnClick switches on that code, so the codes, not the menu order, decide
			// the action. That is why "3" (view log) can appear last.
			thisBtn.ContextMenu = new ContextMenu();
			var item = new MenuItem();
			item.Click += PopMenuItem_OnClick;
			item.Tag = program;
			item.DataContext = "0";
			item.Header = "还原";
			thisBtn.ContextMenu.Items.Add(item);

			item = new MenuItem();
			item.Click += PopMenuItem_OnClick;
			item.Tag = program;
			item.DataContext = "1";
			item.Header = "检测Http服务";
			thisBtn.ContextMenu.Items.Add(item);

			item = new MenuItem();
			item.Click += PopMenuItem_OnClick;
			item.Tag = program;
			item.DataContext = "2";
			item.Header = "检测TCP服务";
			thisBtn.ContextMenu.Items.Add(item);

			thisBtn.ContextMenu.Items.Add(new Separator());
			item = new MenuItem();
			item.Click += PopMenuItem_OnClick;
			item.Tag = program;
			item.DataContext = "4";
			item.Header = "不再备份";
			// Unlike the checkable items below, this one is not initialized from the program, so
			// it starts unchecked.
			item.IsCheckable = true;
			thisBtn.ContextMenu.Items.Add(item);

			item = new MenuItem();
			item.Click += PopMenuItem_OnClick;
			item.Tag = program;
			item.DataContext = "5";
			item.Header = "不检测Http服务";
			item.IsCheckable = true;
			item.IsChecked = program.NoNeedCheckHttp;
			thisBtn.ContextMenu.Items.Add(item);

			item = new MenuItem();
			item.Click += PopMenuItem_OnClick;
			item.Tag = program;
			item.DataContext = "6";
			item.Header = "不检测TCP服务";
			item.IsCheckable = true;
			item.IsChecked = program.NoNeedCheckTcp;
			thisBtn.ContextMenu.Items.Add(item);

			item = new MenuItem();
			item.Click += PopMenuItem_OnClick;
			item.Tag = program;
			item.DataContext = "7";
			item.Header = "检测Http服务失败后继续升级";
			item.IsCheckable = true;
			item.IsChecked = program.IgnoreCheckHttpResult;
			thisBtn.ContextMenu.Items.Add(item);

			item = new MenuItem();
			item.Click += PopMenuItem_OnClick;
			item.Tag = program;
			item.DataContext = "8";
			item.Header = "检测TCP服务失败后继续升级";
			item.IsCheckable = true;
			item.IsChecked = program.IgnoreCheckTcpResult;
			thisBtn.ContextMenu.Items.Add(item);

			item = new MenuItem();
			item.Click += PopMenuItem_OnClick;
			item.Tag = program;
			item.DataContext = "9";
			item.Header = "静默升级";
			item.IsCheckable = true;
			item.IsChecked = program.SilentUpgrade;
			thisBtn.ContextMenu.Items.Add(item);

			thisBtn.ContextMenu.Items.Add(new Separator());
			item = new MenuItem();
			item.Click += PopMenuItem_OnClick;
			item.Tag = program;
			item.DataContext = "3";
			item.Header = "查看升级日志";
			thisBtn.ContextMenu.Items.Add(item);
		}

		/// <summary>
		/// Adds one 1-pixel gray Border per cell, for rowCount by colCount cells, each placed in
		/// its own row and column.
		/// </summary>
		private void InitGridBorder(Grid g, int rowCount, int colCount)
		{
			for (var i = 0; i < rowCount; i++)
			{
				for (var j = 0; j < colCount; j++)
				{
					var b = new Border()
					{
						BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Gray),
						BorderThickness = new Thickness(1)
					};
					Grid.SetRow(b, i);
					Grid.SetColumn(b, j);
					g.Children.Add(b);
				}
			}
		}

		/// <summary>
		/// 窗口已经关闭
		/// </summary>
		private void Window_OnClosed(object sender, EventArgs e)
		{
			// Asks the manager to cancel work when the page's window closes.
			UpgradeManager.GetManager().Cancel();
		}

		private void BtnAll_OnClick(object sender, RoutedEventArgs e)
		{
			_isUpgradeAll = true;
			// For example, with three rows the balance starts at 3. If one row is cancelled at the
			// prompt and two later report success or failure, it drops to 0 and BtnAll is enabled
			// again.
			_upgradeBalance = _btnList.Count;
			foreach (var thisBtn in _btnList)
			{
				thisBtn.IsEnabled = false;
				// The click is raised synchronously on the UI thread, so BtnUpgrade_Click runs for
				// each row in order. Each row may show its own "program is running" prompt before
				// the next one starts.
				this.Dispatcher.Invoke(
				   new Action(() =>
				   {
					   thisBtn.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
				   })
			   );
			}
		}

		// 单个升级
		private void BtnUpgrade_Click(object sender, RoutedEventArgs e)
		{
			var thisBtn = sender as Button;
			if (thisBtn == null) return;

			var program = thisBtn.Tag as UpgradeProgram;
			if (program == null) return;

			// Returns with the button enabled when the user cancels or the running process
			// cannot be found or closed.
			if (!CheckUpgradeBefore(program))
			{
				thisBtn.IsEnabled = true;
				if (_isUpgradeAll)
				{
					_upgradeBalance--;
					if (_upgradeBalance == 0)
					{
						BtnAll.IsEnabled = true;
					}
				}
				return;
			}

			// Both row buttons stay disabled while the upgrade runs. UpgradeProgram_OnUpgraded
			// enables them again according to the final status.
			thisBtn.IsEnabled = false;
			program.OtherButton.IsEnabled = false;
			// The upgrade runs on a thread-pool thread. Its progress comes back only through the
			// program's Upgraded event.
			ThreadPool.QueueUserWorkItem(o => ExecUpgrade(_cts.Token, program));
		}

		private void ExecUpgrade(CancellationToken token, UpgradeProgram program)
		{
			if (program != null)
			{
				program.Upgrade();
			}
		}

		// 单个升级时
		private bool CloseProgram(UpgradeProgram program, Process process)
		{
			// Returns true when KillRunningApp completes without throwing. Any exception is
			// logged, shown to the user, and turned into false.
			var isOpen = false;
			try
			{
				program.KillRunningApp(process);
				isOpen = true;
			}
			catch (Exception ex)
			{
				Logger.GetRoot().Error("升级失败，无法关闭旧程序:" + program.ProgramName, ex);
				MessageBox.Show("升级失败，无法关闭旧程序:" + program.ProgramName);
			}
			return isOpen;
		}

		// 单个升级时
		private bool CheckUpgradeBefore(UpgradeProgram program)
		{
			Process process = null;
			try
			{
				// A failure to look up the running process aborts this row's upgrade. A null
				// process means nothing is running, so the method returns true without prompting.
				process = program.GetRunningApp();
			}
			catch (Exception ex)
			{
				Logger.GetRoot().Error("升级失败，获取运行中的旧程序时出现错误:" + program.ProgramName, ex);
				MessageBox.Show("升级失败，获取运行中的旧程序时出现错误:" + program.ProgramName);
				return false;
			}
			var isUpgrade = true;
			// Silent upgrade kills the running program without asking. Otherwise the user chooses:
			// Yes kills it, No upgrades anyway, and Cancel skips the row.
			if (process != null && program.SilentUpgrade)
			{
				//升级前强行关闭运行中的旧程序
				isUpgrade = CloseProgram(program, process);
			}
			else if (process != null)
			{
				var result =
					MessageBox.Show(
						program.ProgramName +
						"程序正在运行中，是否强行关闭？\r\n选择“是”，系统会强行关闭程序后继续升级。\r\n选择“否”，继续升级但可能会升级失败。\r\n选择“取消”，退出升级。", "提示",
						MessageBoxButton.YesNoCancel);
				if (result == MessageBoxResult.Cancel)
				{
					//退出更新
					isUpgrade = false;
				}
				else if (result == MessageBoxResult.Yes)
				{
					//升级前强行关闭运行中的旧程序
					isUpgrade = CloseProgram(program, process);
				}
				else
				{
					//强行升级，但可能会失败
				}
			}
			return isUpgrade;
		}

		private void BtnPop_Click(object sender, RoutedEventArgs e)
		{
			var thisBtn = sender as Button;
			if (thisBtn == null || thisBtn.ContextMenu == null) return;
			// Opens the context menu on a left click, anchored to the "..." button, instead of
			// waiting for a right click.
			thisBtn.ContextMenu.PlacementTarget = thisBtn;
			thisBtn.ContextMenu.IsOpen = true;
		}

		private void PopMenuItem_OnClick(object sender, RoutedEventArgs e)
		{
			// Tag holds the program and DataContext holds the action code, both set in
			// InitPopMenu.
			var menu = e.OriginalSource as MenuItem;
			var program = menu.Tag as UpgradeProgram;
			if (program == null) return;

			Thread thr = null;
			switch (menu.DataContext.ToString())
			{
				// Codes 0 to 2 start a new thread. ExecRestore and ExecCheckHttp immediately
				// marshal their work back onto the dispatcher.
				case "0":
					thr = new Thread(() => ExecRestore(program));
					thr.Start();
					break;
				case "1":
					thr = new Thread(() => ExecCheckHttp(program));
					thr.Start();
					break;
				case "2":
					thr = new Thread(() => ExecCheckTcp(program));
					thr.Start();
					break;
				case "3":
					// Viewing the log opens a modal dialog directly on the UI thread.
					ExecViewUpgradeLog(program);
					break;
				case "4":
					// For checkable items, WPF flips IsChecked before Click is raised, so
					// menu.IsChecked is already the new state copied into the program.
					program.NoNeedBackup = menu.IsChecked;
					break;
				case "5":
					program.NoNeedCheckHttp = menu.IsChecked;
					break;
				case "6":
					program.NoNeedCheckTcp = menu.IsChecked;
					break;
				case "7":
					program.IgnoreCheckHttpResult = menu.IsChecked;
					break;
				case "8":
					program.IgnoreCheckTcpResult = menu.IsChecked;
					break;
				case "9":
					program.SilentUpgrade = menu.IsChecked;
					break;
			}
		}

		private void ExecRestore(UpgradeProgram program)
		{
			if (program != null)
			{
				// Restore runs on the UI thread inside the queued action. Both buttons are
				// disabled during the call and enabled again afterwards, whether or not it threw.
				this.Dispatcher.BeginInvoke(new Action(() =>
				{
					try
					{
						program.UpgradeButton.IsEnabled = false;
						program.OtherButton.IsEnabled = false;
						program.Restore();
						// Refreshes the version label from the program's version values after
						// Restore has run.
						program.VersionLabel.Content = string.Format("{0} => {1}", program.OldProgramVersion, program.NewProgramVersion);
						program.VersionLabel.ToolTip = string.Format("{0} => {1}", program.OldProgramVersion, program.NewProgramVersion);
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message, "温馨提示");
					}
					program.UpgradeButton.IsEnabled = true;
					program.OtherButton.IsEnabled = true;
				}));
			}
		}

		private void ExecCheckHttp(UpgradeProgram program)
		{
			if (program != null)
			{
				// App programs have no HTTP service, so this message box is shown from the calling
				// thread before anything is queued.
				if (program.ProgramType == UpgradeProgramType.App)
				{
					MessageBox.Show("无Http服务", "温馨提示");
					return;
				}
				this.Dispatcher.BeginInvoke(new Action(() =>
				{
					try
					{
						// Resets the row's progress and turns off upgrade-log writing before the
						// check. A CheckHttp that returns without throwing counts as success.
						program.ClearProgressBar();
						program.NeedWriteUpgradeLogFile = false;
						program.CheckHttp();
						program.TextBlock.Text = "Http服务检测成功";
						MessageBox.Show("Http服务检测成功", "温馨提示");
					}
					catch (Exception ex)
					{
						program.TextBlock.Text = "检测Http服务时出现错误：" + ex.Message;
						Logger.GetRoot().Error("检测Http服务时出现错误：", ex);
						MessageBox.Show(ex.Message, "温馨提示");
					}
				}));
			}
		}

		private void ExecCheckTcp(UpgradeProgram program)
		{
			if (program != null)
			{
				this.Dispatcher.BeginInvoke(new Action(() =>
				{
					try
					{
						// All three guards run on the UI thread, in this order: app type, whether
						// a TCP check is enabled, and whether the program has a start time from an
						// upgrade.
						if (program.ProgramType == UpgradeProgramType.App)
						{
							MessageBox.Show("不支持检测TCP服务", "温馨提示");
							return;
						}
						if (!program.CheckTcpEnabled())
						{
							MessageBox.Show("不需要检测TCP服务", "温馨提示");
							return;
						}
						if (DateUtil.IsEmpty(program.StartTime))
						{
							MessageBox.Show("当前程序未升级，无法检测TCP服务", "温馨提示");
							return;
						}
						program.ClearProgressBar();
						program.NeedWriteUpgradeLogFile = false;
						// A false result and an exception are reported differently. Only an
						// exception rewrites the row text and is logged.
						if (program.CheckTcp())
						{
							program.TextBlock.Text = "TCP服务启动成功";
							MessageBox.Show("TCP服务启动成功", "温馨提示");
						}
						else
						{
							MessageBox.Show("无法检测TCP服务", "温馨提示");
						}
					}
					catch (Exception ex)
					{
						program.TextBlock.Text = "TCP服务启动失败：" + ex.Message;
						Logger.GetRoot().Error("TCP服务启动失败：", ex);
						MessageBox.Show(ex.Message, "温馨提示");
					}
				}));
			}
		}

		private void ExecViewUpgradeLog(UpgradeProgram program)
		{
			if (program != null)
			{
				// Opens the program's upgrade log as a modal dialog, blocking this page until it
				// closes.
				var wd = new UpgradeLogView(program);
				wd.ShowDialog();
			}
		}

		// 程序升级委托
		private void UpgradeProgram_OnUpgraded(object sender, UpgradeEventArgs e)
		{
			var program = sender as UpgradeProgram;
			// percent is floored and stays 0 when the length is 0. For example, 37 of 120 files
			// gives 30.83, shown as 30. It is computed on the raising thread when the event fires,
			// while the progress bar reads the program's values when the queued action runs.
			double percent = 0;
			// ReSharper disable once CompareOfFloatsByEqualityOperator
			if (program.ProgressBarLength != 0)
			{
				percent = Math.Floor((float)program.ProgressBarValue / (float)program.ProgressBarLength * 100);
			}
			this.Dispatcher.BeginInvoke(new Action(() =>
			{
				// Every status other than Upgrading ends this row's run, so each such event counts
				// the row down once in upgrade-all mode.
				if (e.Status != UpgradeStatus.Upgrading && _isUpgradeAll)
				{
					_upgradeBalance--;
					if (_upgradeBalance == 0)
					{
						BtnAll.IsEnabled = true;
					}
				}
				program.ProgressBar.Maximum = program.ProgressBarLength;
				program.ProgressBar.Value = program.ProgressBarValue;
				switch (e.Status)
				{
					case UpgradeStatus.Upgrading:
						program.TextBlock.Text = string.Format("升级中({0}%)：{1}", percent, e.ErrMsg);
						break;
					case UpgradeStatus.UpgradeSuccess:
						var runMsg = "";
						// After a successful upgrade, App programs are started again, and the
						// outcome is appended to the status text.
						if (program.ProgramType == UpgradeProgramType.App)
						{
							program.TextBlock.Text = "升级成功：正在启动程序...";
							Logger.GetRoot().Info(string.Format("{0}升级成功：正在启动程序...", program.ProgramName));
							if (program.StartApp())
							{
								runMsg = "启动程序成功！";
							}
							else
							{
								runMsg = "启动程序失败！";
							}
						}
						program.UpgradeButton.IsEnabled = true;
						program.OtherButton.IsEnabled = true;
						program.TextBlock.Text = string.Format("升级成功：已更新{0}个文件，总共{1}，100%！{2}", program.ProgressBarValue, program.ProgressBarLength, runMsg);
						Logger.GetRoot().Info(string.Format("{2}升级成功：已更新{0}个文件，总共{1}，100%！{3}", program.ProgressBarValue, program.ProgressBarLength, program.ProgramName, runMsg));
						break;
					case UpgradeStatus.UpgradeFailed:
						program.OtherButton.IsEnabled = true;
						// Error code 311 leaves the upgrade button disabled and shows the raw
						// message, logged as a warning. Any other failure enables the button again
						// and shows the file counts and percent.
						if (e.ErrCode == 311)
						{
							program.UpgradeButton.IsEnabled = false;
							program.TextBlock.Text = e.ErrMsg;
							Logger.GetRoot().Warn(string.Format("{0}升级失败：{1}", program.ProgramName, e.ErrMsg));
						}
						else
						{
							program.UpgradeButton.IsEnabled = true;
							program.TextBlock.Text = string.Format("升级失败：已更新{0}个文件，总共{1}，{2}%：{3}", program.ProgressBarValue, program.ProgressBarLength, percent, e.ErrMsg);
							Logger.GetRoot().Error(string.Format("{2}升级失败：已更新{0}个文件，总共{1}，{3}%：{4}", program.ProgressBarValue, program.ProgressBarLength, program.ProgramName, percent, e.ErrMsg));
						}
						break;
					case UpgradeStatus.Cancel:
						program.UpgradeButton.IsEnabled = true;
						program.OtherButton.IsEnabled = true;
						program.TextBlock.Text = string.Format("升级中断或被取消：已更新{0}个文件，总共{1}，{2}%！", program.ProgressBarValue, program.ProgressBarLength, percent);
						Logger.GetRoot().Warn(string.Format("{2}升级中断或被取消：已更新{0}个文件，总共{1}，{3}%！", program.ProgressBarValue, program.ProgressBarLength, program.ProgramName, percent));
						break;
				}
			}));
		}

		// 程序还原委托
		private void UpgradeProgram_OnRestored(object sender, UpgradeEventArgs e)
		{
			var program = sender as UpgradeProgram;
			// Uses the same floored percent as the upgrade handler. Restores are not part of the
			// upgrade-all count, so _upgradeBalance is not touched here.
			double percent = 0;
			// ReSharper disable once CompareOfFloatsByEqualityOperator
			if (program.ProgressBarLength != 0)
			{
				percent = Math.Floor((float)program.ProgressBarValue / (float)program.ProgressBarLength * 100);
			}
			this.Dispatcher.BeginInvoke(new Action(() =>
			{
				program.ProgressBar.Maximum = program.ProgressBarLength;
				program.ProgressBar.Value = program.ProgressBarValue;
				switch (e.Status)
				{
					case UpgradeStatus.Upgrading:
						program.TextBlock.Text = string.Format("还原中...{0}%", percent);
						break;
					case UpgradeStatus.UpgradeSuccess:
						program.UpgradeButton.IsEnabled = true;
						program.OtherButton.IsEnabled = true;
						program.TextBlock.Text = string.Format("还原成功：100%！");
						Logger.GetRoot().Info(string.Format("{0}还原成功：100%！", program.ProgramName));
						break;
					case UpgradeStatus.UpgradeFailed:
						program.UpgradeButton.IsEnabled = true;
						program.OtherButton.IsEnabled = true;
						program.TextBlock.Text = string.Format("还原失败：{0}%：{1}", percent, e.ErrMsg);
						Logger.GetRoot().Error(string.Format("{0}还原失败：{1}%：{2}", program.ProgramName, percent, e.ErrMsg));
						break;
					case UpgradeStatus.Cancel:
						program.UpgradeButton.IsEnabled = true;
						program.OtherButton.IsEnabled = true;
						program.TextBlock.Text = string.Format("还原中断或被取消：{0}%！", percent);
						Logger.GetRoot().Warn(string.Format("{0}还原中断或被取消：{1}%！", program.ProgramName, percent));
						break;
				}
			}));
		}

		private void BtnPreview_OnClick(object sender, RoutedEventArgs e)
		{
			// Navigates back only when the page is hosted in a navigation frame that has history.
			if (NavigationService != null && NavigationService.CanGoBack)
			{
				NavigationService.GoBack();
			}
		}

		private void BtnCancel_OnClick(object sender, RoutedEventArgs e)
		{
			// Shuts down the whole application, not only this page.
			Application.Current.Shutdown();
		}
	}
}
