/*
 * A WPF page for entering a vehicle plate on an on-screen keyboard and searching for it. Once the
 * page has loaded, Init builds the keyboard and routes each key it reports into the plate text
 * box. On Enter, the page queries the data service by full plate and navigates to a list page
 * holding the result. The OK button stays off while the box is blank.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;
using TordeNia.Touch.Services;
using TordeNia.Touch.UI.UserControls;
using TordeNia.Touch.Models;


namespace TordeNia.Touch.UI.CarFinding
{
    /// <summary>
    /// platefind.xaml 的交互逻辑
    /// </summary>
    public partial class PlateFind : Page
    {
        public PlateFind()
        {
            
            InitializeComponent();
            // Init waits for Loaded so that txtPlate and plKeys exist when the keyboard is added.
            this.Loaded += (sender, e) =>
            {
                Init();
               
            };
           
        }

        private void Init()
        {
            //加载键盘
            var board = new UserKeyBoard("查  询");

            if(string.IsNullOrWhiteSpace(txtPlate.Text)) board.OkButton.IsEnabled = false;
            if (txtPlate.Text.Length == 1) board.OkButton.IsEnabled = false;

            board.SetAction(c =>
            {
                // Character 8 is backspace; it removes the last character and does nothing on
                // empty text.
                if(c==(char)8)//删除
                {
                    if (txtPlate.Text.Length == 0) return;
                    txtPlate.Text = txtPlate.Text.Substring(0, txtPlate.Text.Length - 1);
                }else if(c=='\r')//回车
                {
                    try
                    {
                        board.OkButton.IsEnabled = false;
                        // Input of three characters or fewer is ignored on Enter, so no search
                        // runs.
                        if (txtPlate.Text.Length > 3)
                        {
                            var data = new ServiceFactory().CreateDataService();
                            var result = data.FindByFullPlate(txtPlate.Text);
                            var m = new ParkLotList(result);
                            NavigationService.Navigate(m);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);      
                    }finally
                    {
                        // The button comes back on even when the search threw.
                        board.OkButton.IsEnabled = true;
                       
                    }
                }
                else
                {
                    // The cap is MaxLength but never below 6; MaxLength 0 gives 6, MaxLength 8
                    // gives 8.
                    var len = txtPlate.MaxLength < 6 ? 6 : txtPlate.MaxLength;
                    if (txtPlate.Text.Length < len)
                        txtPlate.Text += c;
                }

                // After every key, the button follows only whether the text is blank, overriding
                // any earlier state.
                if (string.IsNullOrWhiteSpace(txtPlate.Text)) board.OkButton.IsEnabled = false;
                else board.OkButton.IsEnabled = true;

            });

            board.SetLine2DisableButton(new List<string>() { "I", "O" });

            plKeys.Children.Add(board);
        }
    }
}
