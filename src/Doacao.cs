/*
 * Holds a user id for a window that opens the coins window for that id on request and, once that
 * window closes, reopens a fresh copy of itself.
 */
using System.Windows;
using App.Strings;

namespace Launcher;

public partial class Doacao : Window
{
    private static string sharedUserId;
    private string userId;

    public static string GetSharedUserId()
    {
        return sharedUserId;
    }

    public string GetUserId()
    {
        return userId;
    }

    public Doacao(string userId)
    {
        InitializeComponent();
        this.userId = userId;
        sharedUserId = userId;
    }

    private void btnUserPanel2_Click(object sender, RoutedEventArgs e)
    {
        if (string.IsNullOrEmpty(GetUserId()))
        {
            MessageBox.Show(StringTable.GetText195() + GetUserId() + StringTable.GetText196(), StringTable.GetText71(), MessageBoxButton.OK, MessageBoxImage.Hand);
            return;
        }

        var coinsWindow = new Coins(GetUserId())
        {
            Width = this.Width,
            Height = this.Height,
            Top = Top,
            Left = Left
        };

        // Fires before ShowDialog returns and so before Close below, so the new copy appears
        // before this one closes. It reads the static id, which the most recent Doacao constructor
        // set.
        coinsWindow.Closed += (s, args) =>
        {
            var doacaoWindow = new Doacao(GetSharedUserId());
            doacaoWindow.Show();
        };

        coinsWindow.ShowDialog();
        Close();
    }

    private void Close_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }
}
