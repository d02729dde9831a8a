/*
 * Edits a set of graphics options held as key=value lines in a text file whose path comes from the
 * string table. On opening, each recognized value in the file is copied into its slider. Save
 * rewrites the whole file from the current slider values, Default only resets the sliders in
 * memory, and Close discards unsaved changes. The sliders are the only state the handlers share,
 * so whatever they hold when Save is clicked is what reaches the file.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using App.Strings;

namespace Launcher;

public partial class Graficos : Window
{
    /// <summary>
    /// The path is used as given, so if the value is relative it resolves against the process's
    /// current directory.
    /// </summary>
    private string iniFilePath = StringTable.GetText198();

    /// <summary>
    /// Loading runs inside the constructor, after InitializeComponent has created the sliders it
    /// writes to.
    /// </summary>
    public Graficos()
    {
        InitializeComponent();
        LoadSettings();
    }

    /// <summary>
    /// When the file does not exist nothing happens, and any key the file lacks leaves that slider
    /// at its XAML value.
    /// </summary>
    private void LoadSettings()
    {
        if (File.Exists(iniFilePath))
        {
            string[] lines = File.ReadAllLines(iniFilePath);
            foreach (string line in lines)
            {
                // RemoveEmptyEntries drops empty pieces. "a = 1.5" gives "a " and " 1.5" and is
                // used. "a=" or "=1.5" gives one piece and is skipped. "a=b=c" gives three pieces
                // and is skipped, while "a==1" still gives two.
                string[] parts = line.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 2)
                {
                    string key = parts[0].Trim();
                    string value = parts[1].Trim();

                    // The keys come from method calls rather than constants, so each case is a
                    // when guard checked from top to bottom. The first match wins, and an
                    // unrecognized key falls through with no effect. Matching is exact and
                    // case-sensitive after trimming.
                    switch (key)
                    {
                        case var _ when key == StringTable.GetText199():
                            // double.Parse uses the current culture and throws on text that is not
                            // a number, and the exception leaves both LoadSettings and the
                            // constructor. WPF coerces any value outside a slider's Minimum and
                            // Maximum into that range instead of rejecting it.
                            sliderAnisotropy.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText204():
                            sliderMaxAnisotropy.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText205():
                            sliderRenderFrame.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText209():
                            sliderZTrickFix.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText206():
                            sliderMultisample.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText212():
                            sliderMultisampleHint.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText213():
                            sliderBloom.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText200():
                            sliderBloomSteps.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText207():
                            sliderBloomDarken.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText201():
                            sliderBloomScale.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText214():
                            sliderSSAO.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText210():
                            sliderSSAOScale.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText215():
                            sliderSSAOMinZ.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText216():
                            sliderSSAOMaxZ.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText220():
                            sliderHue.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText202():
                            sliderSaturation.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText211():
                            sliderLightness.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText222():
                            sliderEmboss.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText208():
                            sliderEmbossScale.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText221():
                            sliderDOF.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText223():
                            sliderDOFMinZ.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText217():
                            sliderDOFSpeed.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText218():
                            sliderDOFScale.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText203():
                            sliderMotionBlur.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText224():
                            sliderEnabled.Value = double.Parse(value);
                            break;
                        case var _ when key == StringTable.GetText219():
                            sliderPriority.Value = double.Parse(value);
                            break;
                    }
                }
            }
        }
    }

    private void Salvar_Click(object sender, RoutedEventArgs e)
    {
        // A StreamWriter given only a path creates the file or truncates it. Everything previously
        // in the file, including keys this window never writes, is replaced by exactly the lines
        // below.
        using (StreamWriter writer = new StreamWriter(iniFilePath))
        {
            // This line and GetText228 below are written as they stand and carry no slider value.
            writer.WriteLine(StringTable.GetText225());
            // Each format string receives one slider value, formatted with the current culture,
            // which is the same culture the loader parses with. Lines are written in a fixed
            // order, but the loader matches by key and does not depend on that order.
            writer.WriteLine(string.Format(StringTable.GetText226(), sliderAnisotropy.Value));
            writer.WriteLine(string.Format(StringTable.GetText227(), sliderMaxAnisotropy.Value));
            writer.WriteLine(StringTable.GetText228());
            writer.WriteLine(string.Format(StringTable.GetText229(), sliderRenderFrame.Value));
            writer.WriteLine(string.Format(StringTable.GetText230(), sliderZTrickFix.Value));
            writer.WriteLine(string.Format(StringTable.GetText231(), sliderMultisample.Value));
            writer.WriteLine(string.Format(StringTable.GetText232(), sliderMultisampleHint.Value));
            writer.WriteLine(string.Format(StringTable.GetText233(), sliderBloom.Value));
            writer.WriteLine(string.Format(StringTable.GetText234(), sliderBloomSteps.Value));
            writer.WriteLine(string.Format(StringTable.GetText235(), sliderBloomDarken.Value));
            writer.WriteLine(string.Format(StringTable.GetText236(), sliderBloomScale.Value));

            writer.WriteLine(string.Format(StringTable.GetText237(), sliderSSAO.Value));
            writer.WriteLine(string.Format(StringTable.GetText238(), sliderSSAOScale.Value));
            writer.WriteLine(string.Format(StringTable.GetText239(), sliderSSAOMinZ.Value));
            writer.WriteLine(string.Format(StringTable.GetText240(), sliderSSAOMaxZ.Value));

            writer.WriteLine(string.Format(StringTable.GetText241(), sliderHue.Value));
            writer.WriteLine(string.Format(StringTable.GetText242(), sliderSaturation.Value));
            writer.WriteLine(string.Format(StringTable.GetText243(), sliderLightness.Value));

            writer.WriteLine(string.Format(StringTable.GetText244(), sliderEmboss.Value));
            writer.WriteLine(string.Format(StringTable.GetText245(), sliderEmbossScale.Value));

            writer.WriteLine(string.Format(StringTable.GetText246(), sliderDOF.Value));
            writer.WriteLine(string.Format(StringTable.GetText247(), sliderDOFMinZ.Value));
            writer.WriteLine(string.Format(StringTable.GetText248(), sliderDOFSpeed.Value));
            writer.WriteLine(string.Format(StringTable.GetText249(), sliderDOFScale.Value));

            writer.WriteLine(string.Format(StringTable.GetText250(), sliderMotionBlur.Value));

            writer.WriteLine(string.Format(StringTable.GetText251(), sliderEnabled.Value));
            writer.WriteLine(string.Format(StringTable.GetText252(), sliderPriority.Value));
        }

        // The confirmation text is the same string-table entry Config shows after saving to the
        // registry; only the caption differs.
        MessageBox.Show(StringTable.GetText191(), StringTable.GetText253(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
    }

    /// <summary>
    /// Puts fixed values into each of the 26 sliders that the loader and Save handle, without
    /// touching the file. These values persist only if Save is clicked afterwards, and they still
    /// pass through each slider's range coercion.
    /// </summary>
    private void Default_Click(object sender, RoutedEventArgs e)
    {
        sliderAnisotropy.Value = 32;
        sliderMaxAnisotropy.Value = 32;
        sliderRenderFrame.Value = 0;
        sliderZTrickFix.Value = 1;

        sliderMultisample.Value = 3;
        sliderMultisampleHint.Value = 0;

        sliderBloom.Value = 0;
        sliderBloomSteps.Value = 1;
        sliderBloomDarken.Value = 1;
        sliderBloomScale.Value = 0.1;

        sliderSSAO.Value = 0;
        sliderSSAOScale.Value = 1;
        sliderSSAOMinZ.Value = 0.01;
        sliderSSAOMaxZ.Value = 0.75;

        sliderHue.Value = 0;
        sliderSaturation.Value = 10;
        sliderLightness.Value = 2;

        sliderEmboss.Value = 0;
        sliderEmbossScale.Value = 0.2;

        sliderDOF.Value = 0;
        sliderDOFMinZ.Value = 0.05;
        sliderDOFSpeed.Value = 0.75;
        sliderDOFScale.Value = 1;

        sliderMotionBlur.Value = 0;

        sliderEnabled.Value = 1;
        sliderPriority.Value = 15;
    }

    /// <summary>
    /// Closing does not save, so slider changes not yet written by Save are lost.
    /// </summary>
    private void Close_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }
}
