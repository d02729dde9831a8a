/*
 * Shows launcher settings kept under a per-user registry key (a resolution index, a language code
 * and three on/off flags) and writes them back on save. The constructor fills both combo boxes
 * before reading the registry, because selecting by index or by item needs the items to be in
 * place. A separate button opens the graphics window modally.
 */
using System;
using System.Windows;
using Microsoft.Win32;
using App.Strings;

namespace Launcher;

public partial class Config : Window
{
    /// <summary>
    /// The saved resolution setting is a position in this array, not its text, so reordering or
    /// inserting entries changes which resolution an existing saved index means.
    /// </summary>
    private readonly string[] resolutions = new[] { StringTable.GetText170(), StringTable.GetText171(), StringTable.GetText172(), StringTable.GetText173(), StringTable.GetText174(), StringTable.GetText175(), StringTable.GetText176(), StringTable.GetText177(), StringTable.GetText178() };
    /// <summary>
    /// Text is shown in the list and Value is stored in the registry.
    /// </summary>
    private readonly (string Text, string Value)[] languages = new[]
    {
        (StringTable.GetText179(), StringTable.GetText180()),
        (StringTable.GetText181(), StringTable.GetText182()),
        (StringTable.GetText183(), StringTable.GetText184())
    };

    public Config()
    {
        InitializeComponent();
        PopulateResolutionComboBox();
        PopulateIdiomaComboBox();
        LoadSettingsFromRegistry();
    }

    private void PopulateResolutionComboBox()
    {
        cmbResolucao.Items.Clear();
        foreach (var resolution in resolutions)
        {
            cmbResolucao.Items.Add(resolution);
        }
    }

    private void PopulateIdiomaComboBox()
    {
        cmbIdioma.Items.Clear();
        foreach (var (text, _) in languages)
        {
            cmbIdioma.Items.Add(text);
        }
    }

    private void LoadSettingsFromRegistry()
    {
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(StringTable.GetText185()))
        {
            if (key != null)
            {
                // A missing value reads as 0. The cast expects a DWORD, and an index outside the
                // array leaves the combo box with no selection.
                int resolutionIndex = (int)key.GetValue(StringTable.GetText186(), 0);
                if (resolutionIndex >= 0 && resolutionIndex < resolutions.Length)
                {
                    cmbResolucao.SelectedIndex = resolutionIndex;
                }

                string languageValue = (string)key.GetValue(StringTable.GetText187(), StringTable.GetText180());
                // Maps the stored code back to its display text. An unmatched code yields the
                // default tuple, whose null Text clears the selection.
                cmbIdioma.SelectedItem = Array.Find(languages, l => l.Value == languageValue).Text;

                // Any nonzero DWORD counts as checked, and a missing value leaves the box
                // unchecked.
                chkSound.IsChecked = Convert.ToBoolean((int)key.GetValue(StringTable.GetText188(), 0));
                chkMusic.IsChecked = Convert.ToBoolean((int)key.GetValue(StringTable.GetText189(), 0));
                chkWindowMode.IsChecked = Convert.ToBoolean((int)key.GetValue(StringTable.GetText190(), 0));
            }
        }
    }

    private void btnSalvar_Click(object sender, RoutedEventArgs e)
    {
        // With nothing selected, the first entry is used, giving index 0. Otherwise IndexOf
        // returns the selected item's position.
        int selectedResolutionIndex = Array.IndexOf(resolutions, cmbResolucao.SelectedItem?.ToString() ?? resolutions[0]);
        // No match gives a default tuple with a null Value, which falls back to the first
        // language's code.
        string selectedLanguageValue = Array.Find(languages, l => l.Text == cmbIdioma.SelectedItem?.ToString()).Value ?? StringTable.GetText180();

        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(StringTable.GetText185()))
        {
            key.SetValue(StringTable.GetText186(), selectedResolutionIndex, RegistryValueKind.DWord);
            key.SetValue(StringTable.GetText187(), selectedLanguageValue, RegistryValueKind.String);
            key.SetValue(StringTable.GetText188(), chkSound.IsChecked == true ? 1 : 0, RegistryValueKind.DWord);
            key.SetValue(StringTable.GetText189(), chkMusic.IsChecked == true ? 1 : 0, RegistryValueKind.DWord);
            key.SetValue(StringTable.GetText190(), chkWindowMode.IsChecked == true ? 1 : 0, RegistryValueKind.DWord);
        }

        MessageBox.Show(StringTable.GetText191(), StringTable.GetText192(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
    }

    private void btnHq_Click(object sender, RoutedEventArgs e)
    {
        var graficosWindow = new Graficos();
        graficosWindow.ShowDialog();
    }

    private void Close_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }
}
