/*
 * Shows a read-only summary of one member's account, gathered by four queries that all filter on
 * the same membId: account details, last login, gold and cash, and PC points. The queries run one
 * after another on a single open connection. Each reader is disposed before the next command
 * executes. A query that returns no row leaves its text blocks as they were. The edit button opens
 * EditarInfo as a modal dialog for the same member.
 */
using System;
using System.Data.SqlClient;
using System.Windows;
using App.Strings;

namespace Launcher
{
    public partial class Painel : Window
    {
        /// <summary>
        /// Key passed to every query and handed on to EditarInfo.
        /// </summary>
        private string membId;

        public Painel(string membId)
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

                using (SqlCommand cmd = new SqlCommand(StringTable.GetText43(), conn))
                {
                    cmd.Parameters.AddWithValue(StringTable.GetText15(), membId);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            NomeTextBlock.Text = reader[StringTable.GetText44()].ToString();
                            TipoVipTextBlock.Text = reader[StringTable.GetText45()].ToString();
                            // Dates here use the GetText47 format, and Convert.ToDateTime needs
                            // each of these columns to hold a value convertible to a date.
                            ExpiracaoTextBlock.Text = Convert.ToDateTime(reader[StringTable.GetText46()]).ToString(StringTable.GetText47());
                            EmailTextBlock.Text = reader[StringTable.GetText23()].ToString();
                            // A flag of exactly 1 selects GetText50; any other number selects
                            // GetText49.
                            ContaConfirmadaTextBlock.Text = Convert.ToInt32(reader[StringTable.GetText48()]) == 1 ? StringTable.GetText50() : StringTable.GetText49();

                            // The block end date is read and shown only when this flag is 1;
                            // otherwise its text block is collapsed and that column is not read.
                            if (Convert.ToInt32(reader[StringTable.GetText51()]) == 1)
                            {
                                BloqueioContaTextBlock.Text = StringTable.GetText50();
                                BloqueadoAteTextBlock.Text = Convert.ToDateTime(reader[StringTable.GetText52()]).ToString(StringTable.GetText47());
                            }
                            else
                            {
                                BloqueioContaTextBlock.Text = StringTable.GetText49();
                                BloqueadoAteTextBlock.Visibility = Visibility.Collapsed;
                            }

                            DataCriacaoTextBlock.Text = Convert.ToDateTime(reader[StringTable.GetText53()]).ToString(StringTable.GetText47());

                            // GetDecimal needs the column to hold a non-null decimal; the value is
                            // formatted with the GetText55 pattern.
                            decimal saldo = reader.GetDecimal(reader.GetOrdinal(StringTable.GetText54()));
                            SaldoTextBlock.Text = string.Format(StringTable.GetText55(), saldo);
                        }
                    }
                }

                // Each earlier reader has been closed by its using block, since the connection
                // serves one open reader at a time by default.
                using (SqlCommand cmdLogin = new SqlCommand(StringTable.GetText56(), conn))
                {
                    cmdLogin.Parameters.AddWithValue(StringTable.GetText15(), membId);
                    using (SqlDataReader readerLogin = cmdLogin.ExecuteReader())
                    {
                        if (readerLogin.Read())
                        {
                            // Last-login time uses a separate format, GetText58.
                            UltimoLoginTextBlock.Text = Convert.ToDateTime(readerLogin[StringTable.GetText57()]).ToString(StringTable.GetText58());
                            UltimoIPTextBlock.Text = readerLogin[StringTable.GetText59()].ToString();
                            ContaOnlineTextBlock.Text = Convert.ToInt32(readerLogin[StringTable.GetText60()]) == 1 ? StringTable.GetText62() : StringTable.GetText61();
                        }
                    }
                }

                using (SqlCommand cmdGold = new SqlCommand(StringTable.GetText63(), conn))
                {
                    cmdGold.Parameters.AddWithValue(StringTable.GetText15(), membId);
                    using (SqlDataReader readerGold = cmdGold.ExecuteReader())
                    {
                        if (readerGold.Read())
                        {
                            GoldsTextBlock.Text = readerGold[StringTable.GetText64()].ToString();
                            CashsTextBlock.Text = readerGold[StringTable.GetText65()].ToString();
                        }
                    }
                }

                using (SqlCommand cmdPcPoints = new SqlCommand(StringTable.GetText66(), conn))
                {
                    cmdPcPoints.Parameters.AddWithValue(StringTable.GetText15(), membId);
                    using (SqlDataReader readerPcPoints = cmdPcPoints.ExecuteReader())
                    {
                        if (readerPcPoints.Read())
                        {
                            PcPointsTextBlock.Text = readerPcPoints[StringTable.GetText67()].ToString();
                        }
                    }
                }
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            EditarInfo editarInfo = new EditarInfo(membId);
            // ShowDialog blocks until the editor closes. The panel is not reloaded afterwards, so
            // changes appear only in a newly opened Painel.
            editarInfo.ShowDialog();
        }
    }
}
