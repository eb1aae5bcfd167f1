/*
 * Hosts the configuration form: one ConfigViewModel serves as the DataContext for the bindings and
 * handles every button click. Save, TestConn, SetupDb and ExecUpdateSQL do the actual work, and
 * the outcome is shown in message boxes. The password is copied by hand between the PasswordBox
 * and the model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MELTERIA.Setup.Config.ViewModels;

namespace MELTERIA.Setup.Config
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The single view model that every click handler works on.
        /// </summary>
        ConfigViewModel Config;
        public MainWindow()
        {
            InitializeComponent();
            this.Config = new ConfigViewModel();
            // PasswordBox.Password cannot be data-bound, so it is seeded from the model here and
            // copied back on every change.
            this.pwd.Password = this.Config.Password;
            this.pwd.PasswordChanged += (sender, e) =>
                {
                    this.Config.Password = this.pwd.Password;
                };
            // Other controls bind to this same instance, so their edits and the password end up in
            // one model.
            this.DataContext = this.Config;
        }

        /// <summary>
        /// Save errors are shown as their message text rather than ending the dialog.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Config.Save();
                MessageBox.Show("Save Successfully");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnTestConn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A false result and an exception both report failure, and for an exception its
                // message is added on a new line.
                if (this.Config.TestConn())
                {
                    MessageBox.Show("Database connection successful");
                }
                else
                {
                    MessageBox.Show("Database connection failed");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Database connection failed:\r\n" + ex.Message);
            }
        }

        private void btnSetupDb_Click(object sender, RoutedEventArgs e)
        {
            var msgBoxResult = MessageBox.Show("Database setup will overwrite the database with the same name,are you sure to proceed?",
                "Warning", MessageBoxButton.OKCancel, MessageBoxImage.Warning);
            var btn = sender as Button;
            // The button's Tag picks the schema version, "1" or "2". Any other value throws
            // NotSupportedException, which the catch below shows to the user.
            var strVersion = btn.Tag as string;
            // Cancel returns before the caption or the model is touched.
            if (msgBoxResult == MessageBoxResult.Cancel)
            {
                return;
            }
            try
            {
                // The original caption is put back only after SetupDb returns.
                var backuptxt = btn.Content.ToString();
                btn.Content = "Database setup ...";
                if (strVersion == "2")
                {
                    this.Config.Version = 2;
                }
                else if (strVersion == "1")
                {
                    this.Config.Version = 1;
                }
                else
                {
                    throw new NotSupportedException("The version No. not supported");
                }
                this.Config.SetupDb();
                btn.Content = backuptxt;
                MessageBox.Show("Database setup successful");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnUpdateSql_Click(object sender, RoutedEventArgs e)
        {
            // Calls the view model directly, with no confirmation or message box of its own.
            this.Config.ExecUpdateSQL();
        }
    }
}
