/*
 * Sells fixed item sets for Cash; each purchase button carries its set name in its Tag.
 * btnComprar_Click passes that name, with a fixed price of 25, to RealizarCompra. RealizarCompra
 * first requires MEMB_STAT.ConnectStat to be 0 and the MEMB_NEW Cash to cover the price. It then
 * writes one order row and one row per item of the set, and finally moves the price from Cash to
 * Comprado. ObterItensDoSet supplies the item rows from a hard-coded table keyed by the exact set
 * name.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using App.Strings;

namespace Launcher
{
    public partial class Shoppings : Window
    {
        private string _userId;

        public Shoppings(string userId)
        {
            InitializeComponent();
            _userId = userId;
            LoadItems();
        }

        private void LoadItems()
        {
        }

        /// <summary>
        /// Returns true only when Cash parses as an int that is at least valor. A missing row, a
        /// NULL or a non-integer value all return false. Example: Cash 30 with valor 25 gives true,
        /// and Cash 20 gives false.
        /// </summary>
        private bool VerificarSaldoECash(int valor)
        {
            using (var conexao = ConnectionManager.GetConnection())
            {
                conexao.Open();
                var sql = "SELECT Cash FROM MEMB_NEW WHERE memb___id = @usuario";
                var cmd = new SqlCommand(sql, conexao);
                cmd.Parameters.AddWithValue("@usuario", _userId);
                object result = cmd.ExecuteScalar();
                if (result != null && int.TryParse(result.ToString(), out int cash))
                {
                    return cash >= valor;
                }
                return false;
            }
        }

        /// <summary>
        /// The account counts as offline only when ConnectStat parses to exactly 0. No row, a NULL
        /// or any other number all return false, and the purchase is then refused.
        /// </summary>
        private bool VerificarUsuarioOffline()
        {
            using (var conexao = ConnectionManager.GetConnection())
            {
                conexao.Open();
                var sql = "SELECT ConnectStat FROM MEMB_STAT WHERE MemB___id = @usuario";
                var cmd = new SqlCommand(sql, conexao);
                cmd.Parameters.AddWithValue("@usuario", _userId);
                object result = cmd.ExecuteScalar();
                if (result != null && int.TryParse(result.ToString(), out int status))
                {
                    return status == 0;
                }
                return false;
            }
        }

        /// <summary>
        /// Both checks open and close their own connections before this one opens, and the balance
        /// is not checked again afterwards. Exceptions are not caught here or in the click handler,
        /// so a failing statement leaves any earlier inserts in place.
        /// </summary>
        private void RealizarCompra(string itemName, int valor)
        {
            // Verifica se o usuário está offline antes de realizar a compra
            if (!VerificarUsuarioOffline())
            {
                MessageBox.Show("Compra Online Offline", "Erro", MessageBoxButton.OK, MessageBoxImage.Error);

                return;
            }

            if (!VerificarSaldoECash(valor))
            {
                MessageBox.Show("Saldo insuficiente para realizar a compra.", "Erro", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            using (var conexao = ConnectionManager.GetConnection())
            {
                // The order number is a new GUID formatted with StringTable.GetText97(), cut to
                // its first 16 characters and upper-cased. It links the order row to its item
                // rows, and Substring requires the formatted text to be at least 16 characters
                // long.
                conexao.Open();

                // Gerar OrderNumber aleatório
                string orderNumber = Guid.NewGuid().ToString(StringTable.GetText97()).Substring(0, 16).ToUpper();

                // Inserir em WebzenSchema.OrderTransactions
                var sqlOrderTransactions = "INSERT INTO WebzenSchema.OrderTransactions (AccountID, OrderNumber, RequestProductName) VALUES (@usuario, @OrderNumber, @ItemName)";
                var cmdOrderTransactions = new SqlCommand(sqlOrderTransactions, conexao);
                cmdOrderTransactions.Parameters.AddWithValue("@usuario", _userId);
                cmdOrderTransactions.Parameters.AddWithValue("@OrderNumber", orderNumber);
                cmdOrderTransactions.Parameters.AddWithValue("@ItemName", itemName);
                // The order row is written first and records the requested set name as given.
                cmdOrderTransactions.ExecuteNonQuery();

                // Inserir itens em WebzenSchema.WCOrderItems
                var itensDoSet = ObterItensDoSet(itemName);
                // An unknown set name gives an empty list. The order row is still written and Cash
                // is still charged, with no item rows.
                foreach (var item in itensDoSet)
                {
                    // Each item gets its own command, and every item row carries the same
                    // orderNumber.
                    var sqlOrderItems = "INSERT INTO WebzenSchema.WCOrderItems (OrderNumber, ItemType, ItemIndex, ItemName) VALUES (@OrderNumber, @ItemType, @ItemIndex, @ItemName)";
                    var cmdOrderItems = new SqlCommand(sqlOrderItems, conexao);
                    cmdOrderItems.Parameters.AddWithValue("@OrderNumber", orderNumber);
                    cmdOrderItems.Parameters.AddWithValue("@ItemType", item.ItemType);
                    cmdOrderItems.Parameters.AddWithValue("@ItemIndex", item.ItemIndex);
                    cmdOrderItems.Parameters.AddWithValue("@ItemName", item.ItemName);
                    cmdOrderItems.ExecuteNonQuery();
                }

                // Subtrair valor de Cash e atualizar Comprado
                var sqlUpdate = "UPDATE MEMB_NEW SET Cash = Cash - @Valor, Comprado = Comprado + @Valor WHERE memb___id = @usuario";
                var cmdUpdate = new SqlCommand(sqlUpdate, conexao);
                cmdUpdate.Parameters.AddWithValue("@Valor", valor);
                cmdUpdate.Parameters.AddWithValue("@usuario", _userId);
                // Cash goes down and Comprado goes up by the same valor. For example, with valor
                // 25, a Cash of 100 becomes 75 and Comprado rises by 25.
                cmdUpdate.ExecuteNonQuery();

                MessageBox.Show("Compra Realizada Com Sucesso", "Sucesso", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Compares setName exactly and case-sensitively against six names, and several names
        /// cannot match at once. Each tuple is (ItemType, ItemIndex, ItemName). ItemIndex is the
        /// same for every item in a set, while ItemType runs from 7 to 11, except for one set that
        /// has only the four types 8 to 11.
        /// </summary>
        private List<(int ItemType, int ItemIndex, string ItemName)> ObterItensDoSet(string setName)
        {
            // Mapear itens do set com base no nome
            var itensDoSet = new List<(int ItemType, int ItemIndex, string ItemName)>();
            if (setName == "7 Segundos BK")
            {
                itensDoSet.Add((7, 29, "7006 +11 Asgard Control 10S"));
                itensDoSet.Add((8, 29, "8022 +11 Asgard Control 10S"));
                itensDoSet.Add((9, 29, "9021 +11 Asgard Control 10S"));
                itensDoSet.Add((10, 29, "10020 +11 Asgard Control 10S"));
                itensDoSet.Add((11, 29, "11020 +11 Asgard Control 10S"));
            }
            if (setName == "7 Segundos BS")
            {
                itensDoSet.Add((7, 30, "7002 +11 Asgard Control 10S"));
                itensDoSet.Add((8, 30, "8023 +11 Asgard Control 10S"));
                itensDoSet.Add((9, 30, "9022 +11 Asgard Control 10S"));
                itensDoSet.Add((10, 30, "10021 +11 Asgard Control 10S"));
                itensDoSet.Add((11, 30, "11021 +11 Asgard Control 10S"));
            }
            if (setName == "7 Segundos DL")
            {
                itensDoSet.Add((7, 31, "7004 +11 Asgard Control 10S"));
                itensDoSet.Add((8, 31, "8024 +11 Asgard Control 10S"));
                itensDoSet.Add((9, 31, "9023 +11 Asgard Control 10S"));
                itensDoSet.Add((10, 31, "10022 +11 Asgard Control 10S"));
                itensDoSet.Add((11, 31, "11022 +11 Asgard Control 10S"));
            }
            if (setName == "7 Segundos DW")
            {
                itensDoSet.Add((8, 32, "8021 +11 Asgard Control 10S"));
                itensDoSet.Add((9, 32, "9024 +11 Asgard Control 10S"));
                itensDoSet.Add((10, 32, "10023 +11 Asgard Control 10S"));
                itensDoSet.Add((11, 32, "11023 +11 Asgard Control 10S"));
            }
            if (setName == "7 Segundos MG")
            {
                itensDoSet.Add((7, 33, "7005 +11 Asgard Control 10S"));
                itensDoSet.Add((8, 33, "8025 +11 Asgard Control 10S"));
                itensDoSet.Add((9, 33, "9020 +11 Asgard Control 10S"));
                itensDoSet.Add((10, 33, "10024 +11 Asgard Control 10S"));
                itensDoSet.Add((11, 33, "11024 +11 Asgard Control 10S"));
            }
            if (setName == "7 Segundos BF")
            {
                itensDoSet.Add((7, 43, "7003 +11 Asgard Control 10S"));
                itensDoSet.Add((8, 43, "8026 +11 Asgard Control 10S"));
                itensDoSet.Add((9, 43, "9025 +11 Asgard Control 10S"));
                itensDoSet.Add((10, 43, "10025 +11 Asgard Control 10S"));
                itensDoSet.Add((11, 43, "11025 +11 Asgard Control 10S"));
            }
            return itensDoSet;
        }

        private void btnComprar_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn != null)
            {
                // The button's Tag must hold a set name, because a null Tag makes ToString throw.
                // Every set is priced at 25 here.
                string itemName = btn.Tag.ToString();
                RealizarCompra(itemName, 25);
            }
        }

        private void SetsButton_Click(object sender, RoutedEventArgs e)
        {
            // Only shows the panel; nothing in this window hides it again.
            SetsContentControl.Visibility = Visibility.Visible;
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
