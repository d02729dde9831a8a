/*
 * Shows a user's balances and sells VIP time paid for in Points. The constructor stores the user
 * id and calls LoadData, which fills GoldsText and CashsText from MEMB_NEW and PcPointsText from
 * MEMB_INFO. Each of the three VIP buttons asks for confirmation and passes a day count to
 * ProcessVipPurchase. That method checks Points, inserts or extends the MEMB_STAT row, deducts the
 * price and then calls LoadData again so the labels show the new balance. Each operation opens its
 * own connection from ConnectionManager, and errors raised once inside its try block are shown in
 * a message box instead of being rethrown.
 */
using System;
using System.Data.SqlClient;
using System.Windows;

namespace Launcher
{
    public partial class Coins : Window
    {
        private string _userId;

        public string GetUserId()
        {
            return _userId;
        }

        public void SetUserId(string userId)
        {
            _userId = userId;
        }

        public Coins(string userId)
        {
            // This must run before LoadData, because LoadData writes to the named text elements
            // that the XAML creates here.
            InitializeComponent();
            _userId = userId;
            LoadData();
        }

        /// <summary>
        /// A null, empty or whitespace id shows an error and leaves the labels untouched. If a
        /// query finds no row, its labels keep their previous text and are not cleared.
        /// </summary>
        private void LoadData()
        {
            if (string.IsNullOrWhiteSpace(_userId))
            {
                MessageBox.Show("Login Inválido.", "Erro", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            using (SqlConnection conexao = ConnectionManager.GetConnection())
            {
                try
                {
                    // Both queries share this one connection, and each reader is disposed before
                    // the next command runs. ADO.NET allows only one open reader per connection
                    // unless multiple active result sets are enabled.
                    conexao.Open();

                    // Query para puxar Cash e Gold
                    string query1 = "SELECT Cash, Comprado FROM MEMB_NEW WHERE memb___id = @usr";
                    using (SqlCommand cmd = new SqlCommand(query1, conexao))
                    {
                        cmd.Parameters.AddWithValue("@usr", _userId);
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // The Cash column goes to GoldsText and Comprado goes to
                                // CashsText, so the label names do not match the column names.
                                // Keep this pairing when editing the XAML.
                                GoldsText.Text = reader["Cash"].ToString();
                                CashsText.Text = reader["Comprado"].ToString();
                            }
                        }
                    }

                    // Query para puxar PcPoints
                    string query2 = "SELECT Points FROM MEMB_INFO WHERE memb___id = @usr";
                    using (SqlCommand cmd = new SqlCommand(query2, conexao))
                    {
                        cmd.Parameters.AddWithValue("@usr", _userId);
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                PcPointsText.Text = reader["Points"].ToString();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error loading data: " + ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Vip7Dias_Click(object sender, RoutedEventArgs e)
        {
            // The 500 in this prompt is only text. The amount actually charged comes from the
            // switch in ProcessVipPurchase, so the two must be kept in step, as with the 14- and
            // 30-day buttons.
            if (MessageBox.Show("Comprar VIP por 7 Dias por 500 Points?", "Comprar VIP", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                ProcessVipPurchase(7);
            }
        }

        private void Vip14Dias_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Comprar VIP por 14 Dias por 1000 Points?", "Comprar VIP", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                ProcessVipPurchase(14);
            }
        }

        private void Vip30Dias_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Comprar VIP por 30 Dias por 1500 Points?", "Comprar VIP", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                ProcessVipPurchase(30);
            }
        }

        /// <summary>
        /// Runs four statements in order on one connection: read Points, read VIP status, write
        /// MEMB_STAT, then subtract Points. They are not grouped, so an exception part-way through
        /// leaves the earlier writes applied.
        /// </summary>
        private void ProcessVipPurchase(int days)
        {
            // Any day count other than 7 or 14 costs 1500. For example, days = 30 gives 1500, and
            // days = 60 would also give 1500.
            int amountPaid = days switch { 7 => 500, 14 => 1000, _ => 1500 };

            using (SqlConnection conexao = ConnectionManager.GetConnection())
            {
                try
                {
                    conexao.Open();

                    // Verificar se o usuário tem pontos suficientes (Points está na tabela MEMB_INFO)
                    string sqlCheckPoints = "SELECT Points FROM MEMB_INFO WHERE memb___id = @usr";
                    // Stays 0 when the account has no MEMB_INFO row. Since every price is at least
                    // 500, such accounts are always refused.
                    int currentPoints = 0;
                    using (SqlCommand cmd = new SqlCommand(sqlCheckPoints, conexao))
                    {
                        cmd.Parameters.AddWithValue("@usr", _userId);
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                currentPoints = Convert.ToInt32(reader["Points"]);
                            }
                        }
                    }

                    // Example: with 1200 Points the 14-day option (1000) passes, while the 30-day
                    // option (1500) shows the error and returns before anything is written.
                    if (currentPoints < amountPaid)
                    {
                        MessageBox.Show("Saldo insuficiente: Pontos.", "Erro", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }

                    // Verificar se já tem status VIP
                    string sqlCheckVip = "SELECT vip, EnddateVIP FROM dbo.MEMB_STAT WHERE MemB___id = @usr";
                    int currentVip = 0;
                    DateTime enddate = DateTime.Now;
                    using (SqlCommand cmd = new SqlCommand(sqlCheckVip, conexao))
                    {
                        cmd.Parameters.AddWithValue("@usr", _userId);
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // A NULL in vip or EnddateVIP makes Convert throw. Control then
                                // jumps to the catch before any write has run.
                                currentVip = Convert.ToInt32(reader["vip"]);
                                enddate = Convert.ToDateTime(reader["EnddateVIP"]);
                            }
                        }
                    }

                    // Inserir ou atualizar vip e enddate na MEMB_STAT
                    string sqlVip = currentVip == 0
                        ? @"INSERT INTO dbo.MEMB_STAT (MemB___id, vip, EnddateVIP) 
                       VALUES (@usr, 1, DATEADD(DAY, @Days, GETDATE()))"
                        : @"UPDATE dbo.MEMB_STAT 
                       SET vip = vip + 1, 
                       EnddateVIP = DATEADD(DAY, @Days, EnddateVIP) 
                       WHERE MemB___id = @usr";

                    // A vip of 0 takes the INSERT path, which starts the period from GETDATE().
                    // Any other value takes the UPDATE path, which increments vip and adds the
                    // days to the stored EnddateVIP. For example, an end date 3 days away renewed
                    // with 14 days becomes 17 days away. The choice depends only on vip, not on
                    // whether a row was found.
                    using (SqlCommand cmd = new SqlCommand(sqlVip, conexao))
                    {
                        cmd.Parameters.AddWithValue("@usr", _userId);
                        cmd.Parameters.AddWithValue("@Days", days);
                        cmd.ExecuteNonQuery();
                    }

                    // Atualizar pontos em MEMB_INFO 
                    string sqlUpdatePoints = "UPDATE MEMB_INFO SET Points = Points - @credit WHERE memb___id = @usr";
                    using (SqlCommand cmd = new SqlCommand(sqlUpdatePoints, conexao))
                    {
                        cmd.Parameters.AddWithValue("@usr", _userId);
                        // The price is subtracted in SQL from the current column value, not from
                        // the currentPoints read earlier.
                        cmd.Parameters.AddWithValue("@credit", amountPaid);
                        cmd.ExecuteNonQuery();
                    }

                    // Atualizar pontos exibidos na janela 
                    LoadData();

                    // Mensagem de sucesso
                    if (currentVip == 0)
                    {
                        // currentVip still holds the value read before the write, which is how a
                        // first purchase is told apart from a renewal.
                        MessageBox.Show($"VIP Comprado Com Sucesso Por {days} Dias.", "Sucesso", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else
                    {
                        MessageBox.Show($"VIP Renovado Com Sucesso Por Mais {days} Dias.", "Sucesso", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Erro Ao Processar Compra: " + ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }
    }
}
