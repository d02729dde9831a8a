/*
 * Lets a signed-in member change name, e-mail, personal id, secret answer and password in one SQL
 * update. Before writing, it checks the current password, current e-mail and old personal id
 * against the stored row. The constructor loads the secret question and the displayed personal id.
 * Salvar_Click re-reads the row, runs the checks in a fixed order and stops at the first that
 * fails. Wrong passwords are counted per window instance, and reaching the limit runs the banirCmd
 * statement and shuts the application down.
 */
using System;
using System.Data.SqlClient;
using System.Windows;
using App.Strings;

namespace Launcher
{
    public partial class EditarInfo : Window
    {
        private string membId;
        /// <summary>
        /// Counts password mismatches for this window only; a new EditarInfo starts again at 0.
        /// </summary>
        private int falhasTentativas = 0;
        /// <summary>
        /// Because the check is &gt;=, the fifth mismatch triggers banirCmd and exits the
        /// application.
        /// </summary>
        private const int MAX_FALHAS = 5;

        public EditarInfo(string membId)
        {
            InitializeComponent();
            this.membId = membId;
            CarregarInformacoes();
        }

        private void CarregarInformacoes()
        {
            using (SqlConnection conn = ConnectionManager.GetConnection())
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand(StringTable.GetText14(), conn))
                {
                    // membId is always passed as a parameter, never placed into the query text.
                    cmd.Parameters.AddWithValue(StringTable.GetText15(), membId);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            PerguntaSecretaTextBox.Text = reader[StringTable.GetText16()].ToString();
                            string personalId = reader[StringTable.GetText17()].ToString();
                            // Values longer than 12 characters show only the 7 characters from
                            // index 6, so a 15-character value shows positions 6 to 12; shorter
                            // values are shown whole.
                            if (personalId.Length > 12)
                                NovoPersonalIdTextBox.Text = personalId.Substring(6, 7);
                            else
                                NovoPersonalIdTextBox.Text = personalId;
                        }
                        else
                        {
                            MessageBox.Show(StringTable.GetText18());
                        }
                    }
                }
            }
        }

        private void Salvar_Click(object sender, RoutedEventArgs e)
        {
            using (SqlConnection conn = ConnectionManager.GetConnection())
            {
                conn.Open();

                string senhaAtual    = SenhaAtualPasswordBox.Password;
                string novaSenha     = NovaSenhaPasswordBox.Password;
                string novoEmail     = NovoEmailTextBox.Text;
                string novoPersonalId    = NovoPersonalIdTextBox.Text;
                string respostaSecreta   = RespostaSecretaPasswordBox.Password;
                // The new id is stored wrapped between the GetText19 and GetText20 strings, while
                // the text box holds only the bare value.
                string novoPersonalIdGravado = StringTable.GetText19() + novoPersonalId + StringTable.GetText20();

                using (SqlCommand selectCmd = new SqlCommand(StringTable.GetText21(), conn))
                {
                    selectCmd.Parameters.AddWithValue(StringTable.GetText15(), membId);
                    using (SqlDataReader reader = selectCmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            string perguntaSecreta = reader[StringTable.GetText22()].ToString();
                            string emailAtual      = reader[StringTable.GetText23()].ToString();
                            string senhaBanco      = reader[StringTable.GetText24()].ToString();
                            string personalIdBanco = reader[StringTable.GetText17()].ToString();

                            // Checks run in order: password, current e-mail, allowed e-mail
                            // suffix, old personal id. The first failure shows a message and
                            // returns without writing.
                            if (senhaAtual != senhaBanco)
                            {
                                falhasTentativas++;
                                if (falhasTentativas >= MAX_FALHAS)
                                {
                                    using (SqlCommand banirCmd = new SqlCommand(StringTable.GetText25(), conn))
                                    {
                                        banirCmd.Parameters.AddWithValue(StringTable.GetText15(), membId);
                                        banirCmd.ExecuteNonQuery();
                                    }
                                    MessageBox.Show(StringTable.GetText26());
                                    // Shutdown ends the whole application, not just this window.
                                    Application.Current.Shutdown();
                                }
                                else
                                {
                                    MessageBox.Show(StringTable.GetText27());
                                }
                                return;
                            }

                            if (emailAtual != EmailAtualTextBox.Text)
                            {
                                MessageBox.Show(StringTable.GetText28());
                                return;
                            }

                            // The new e-mail must end with one of three suffixes from the string
                            // table.
                            if (!novoEmail.EndsWith(StringTable.GetText29()) &&
                                !novoEmail.EndsWith(StringTable.GetText30()) &&
                                !novoEmail.EndsWith(StringTable.GetText31()))
                            {
                                MessageBox.Show(StringTable.GetText32());
                                return;
                            }

                            string personalIdSubstituido = PersonalIdAntigoTextBox.Text;
                            // Uses the same slicing rule as CarregarInformacoes, so the user must
                            // enter the old id as it was displayed.
                            if ((personalIdBanco.Length > 12 ? personalIdBanco.Substring(6, 7) : personalIdBanco) != personalIdSubstituido)
                            {
                                MessageBox.Show(StringTable.GetText33());
                                return;
                            }

                            // The update receives every field at once, keyed by membId; a row
                            // count above zero is reported as success.
                            using (SqlCommand updateCmd = new SqlCommand(StringTable.GetText34(), conn))
                            {
                                updateCmd.Parameters.AddWithValue(StringTable.GetText35(), NomeTextBox.Text);
                                updateCmd.Parameters.AddWithValue(StringTable.GetText36(), novoEmail);
                                updateCmd.Parameters.AddWithValue(StringTable.GetText37(), novoPersonalIdGravado);
                                updateCmd.Parameters.AddWithValue(StringTable.GetText38(), respostaSecreta);
                                updateCmd.Parameters.AddWithValue(StringTable.GetText39(), novaSenha);
                                updateCmd.Parameters.AddWithValue(StringTable.GetText15(), membId);

                                if (updateCmd.ExecuteNonQuery() > 0)
                                    MessageBox.Show(StringTable.GetText40());
                                else
                                    MessageBox.Show(StringTable.GetText41());
                            }
                        }
                        else
                        {
                            // With no row for membId, nothing is checked or written.
                            MessageBox.Show(StringTable.GetText18());
                        }
                    }
                }
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
