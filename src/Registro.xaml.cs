/*
 * Registers a new account from this window: it shows an 8-character verification code, checks the
 * form fields, looks up whether the login or e-mail is already taken, and inserts the new user
 * row. The checks run in a fixed order and stop at the first failure with an error box. The
 * database is touched only after every check passes. The window closes after a successful insert.
 */
using System;
using System.Linq;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using App.Strings;

namespace Launcher
{
    public partial class Registro : Window
    {
        /// <summary>
        /// Holds the code currently on screen; it is overwritten on each regeneration, so only the
        /// latest displayed code is accepted.
        /// </summary>
        private string captchaTexto;

        public Registro()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since GerarReCaptcha writes to ReCaptchaTextBlock.
            GerarReCaptcha(); // Gera o código reCAPTCHA inicial
        }

        // Método para gerar um código reCAPTCHA aleatório
        private void GerarReCaptcha()
        {
            Random random = new Random();
            // Repeats the character set 8 times and picks one random character from each copy, so
            // characters are drawn independently and may repeat; with a 36-character set, each
            // pick is random.Next(36), an index from 0 to 35.
            captchaTexto = new string(Enumerable.Repeat(StringTable.GetText69(), 8)
                .Select(s => s[random.Next(s.Length)]).ToArray());
            ReCaptchaTextBlock.Text = captchaTexto;
        }

        // Evento de clique para o botão de troca de texto reCAPTCHA
        private void TrocarReCaptchaTexto_Click(object sender, RoutedEventArgs e)
        {
            // Overwriting captchaTexto makes the previously shown code stop matching.
            GerarReCaptcha();
        }

        // Evento de clique para o botão de registro
        private void RegistrarButton_Click(object sender, RoutedEventArgs e)
        {
            if (SenhaPasswordBox.Password != RepetirSenhaPasswordBox.Password)
            {
                MessageBox.Show(StringTable.GetText70(), StringTable.GetText71(), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (EmailTextBox.Text != RepetirEmailTextBox.Text)
            {
                MessageBox.Show(StringTable.GetText72(), StringTable.GetText71(), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Exact, case-sensitive comparison; a wrong entry does not regenerate the code.
            if (ReCaptchaInputTextBox.Text != captchaTexto)
            {
                MessageBox.Show(StringTable.GetText73(), StringTable.GetText71(), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // IsChecked is a nullable bool, so an indeterminate (null) state counts as not
            // accepted.
            if (TermosCheckBox.IsChecked != true)
            {
                MessageBox.Show(StringTable.GetText74(), StringTable.GetText71(), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (!IsValidEmail(EmailTextBox.Text) || !IsValidEmail(RepetirEmailTextBox.Text))
            {
                MessageBox.Show(StringTable.GetText75(), StringTable.GetText71(), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // One connection serves both the lookup and the insert; the using block closes it on
            // every exit, including the early return for an existing user.
            using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
            {
                connection.Open();
                string query = StringTable.GetText76();
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    command.Parameters.AddWithValue(StringTable.GetText77(), LoginTextBox.Text);
                    command.Parameters.AddWithValue(StringTable.GetText78(), EmailTextBox.Text);
                    // The query's result is cast to int, so its first column must be an integer
                    // count; any value above zero aborts registration.
                    int userCount = (int)command.ExecuteScalar();
                    if (userCount > 0)
                    {
                        MessageBox.Show(StringTable.GetText79(), StringTable.GetText71(), MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }

                query = StringTable.GetText80();
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    command.Parameters.AddWithValue(StringTable.GetText81(), NomeTextBox.Text);
                    command.Parameters.AddWithValue(StringTable.GetText77(), LoginTextBox.Text);
                    command.Parameters.AddWithValue(StringTable.GetText82(), SenhaPasswordBox.Password);
                    command.Parameters.AddWithValue(StringTable.GetText78(), EmailTextBox.Text);
                    // Yields null when no ComboBoxItem is selected.
                    command.Parameters.AddWithValue(StringTable.GetText83(), (PerguntaComboBox.SelectedItem as ComboBoxItem)?.Content.ToString());
                    command.Parameters.AddWithValue(StringTable.GetText84(), RespostaTextBox.Text);
                    command.Parameters.AddWithValue(StringTable.GetText85(), PersonalIDTextBox.Text);

                    command.ExecuteNonQuery();
                }
            }

            // Reached only after the insert returns; database exceptions are not caught here.
            MessageBox.Show(StringTable.GetText86(), StringTable.GetText87(), MessageBoxButton.OK, MessageBoxImage.Information);
            Close();
        }

        // Validação do formato de e-mail
        private bool IsValidEmail(string email)
        {
            try
            {
                // MailAddress throws on malformed input, which the catch turns into false.
                var addr = new MailAddress(email);
                var validDomains = new[] { StringTable.GetText88(), StringTable.GetText89(), StringTable.GetText90() };
                return validDomains.Contains(addr.Host) && addr.Address == email;
            }
            catch
            {
                return false;
            }
        }

        // Fechar a janela de registro
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
