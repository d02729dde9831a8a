/*
 * Checks a typed login and password against MEMB_INFO and, when they match, enables ContaPanel and
 * keeps the login in membId. The Painel, Doacao and Shoppings windows are then opened with that
 * login. Registro, Config and closing need no login.
 */
using System;
using System.Data.SqlClient;
using System.Windows;

namespace Launcher
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Null until a login succeeds; afterwards it holds the login exactly as typed and is
        /// handed to every window that takes an account. A window opened before any login receives
        /// null.
        /// </summary>
        private string membId;

        public MainWindow()
        {
            InitializeComponent();
        }

        private void Entrar_Click(object sender, RoutedEventArgs e)
        {
            // The using block disposes the connection on every path, including the early return on
            // a bad login and any error the catch absorbs.
            using (SqlConnection conexao = ConnectionManager.GetConnection())
            {
                try
                {
                    conexao.Open();

                    // Counts matching rows instead of reading them, and takes both values as
                    // parameters, so typed text never becomes part of the SQL.
                    string query = "SELECT COUNT(*) FROM MEMB_INFO WHERE memb___id = @usr AND memb__pwd = @pwd";
                    using (SqlCommand cmd = new SqlCommand(query, conexao))
                    {
                        cmd.Parameters.AddWithValue("@usr", LoginTextBox.Text);
                        cmd.Parameters.AddWithValue("@pwd", SenhaPasswordBox.Password);
                        // A zero count means no row matches both values, as with a right login and
                        // a wrong password.
                        if ((int)cmd.ExecuteScalar() == 0)
                        {
                            MessageBox.Show("Login Ou Senha Inválidos.", "Erro", MessageBoxButton.OK, MessageBoxImage.Error);
                            return;
                        }
                    }

                    // Set only after the count check passes, so a failed attempt keeps any earlier
                    // login and the panel state unchanged.
                    membId = LoginTextBox.Text;
                    ContaPanel.IsEnabled = true;
                }
                catch (Exception ex)
                {
                    // Any failure to open or query lands here, shows its message and changes no
                    // state.
                    MessageBox.Show("Erro Ao Entrar: " + ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        private void Registrar_Click(object sender, RoutedEventArgs e)
        {
            new Registro().Show();
        }

        private void Config_Click(object sender, RoutedEventArgs e)
        {
            new Config().Show();
        }

        private void Painel_Click(object sender, RoutedEventArgs e)
        {
            new Painel(membId).Show();
        }

        private void Doacao_Click(object sender, RoutedEventArgs e)
        {
            new Doacao(membId).Show();
        }

        private void Shopping_Click(object sender, RoutedEventArgs e)
        {
            new Shoppings(membId).Show();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
