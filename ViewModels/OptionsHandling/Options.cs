/*
 * Holds the user's settings, read from and written to one XML file with XmlSerializer. Load
 * returns defaults when the file does not exist and remembers the path for Save, which writes all
 * public properties back, creating the folder if needed.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace DeepL.ViewModels.OptionsHandling;

/// <summary>
/// The user's options, kept in one XML file; a missing file gives the defaults.
/// </summary>
public class Options : IManageWindowConfiguration, IManageDialogConfiguration
{
    public static readonly string DefaultFilePath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Translator", "Options.xml");

    private static readonly XmlSerializer serializer = new(typeof(Options));

    /// <summary>
    /// Not written to the file, so a loaded instance gets its path from Load rather than from the
    /// XML.
    /// </summary>
    [XmlIgnore]
    public string FilePath { get; private set; }

    public bool IsMinimized { get; set; }
    public bool IsMaximized { get; set; }
    public bool IsManualFirstStart { get; set; }
    public bool HasOnboardingScreenBeendShownAtStart { get; set; }
    public bool HasDocumentTranslationOnboardingBeenShown { get; set; }
    public bool HasOnboardingQuickyBeenShown { get; set; }
    /// <summary>
    /// Stays true when the file lacks this element, since XmlSerializer keeps the initializer's
    /// value for missing elements.
    /// </summary>
    public bool IsSavedTranslationsTabVisible { get; set; } = true;
    public string LastVersion { get; set; }

    /// <summary>
    /// A relative address is taken from the program's folder.
    /// </summary>
    public string TranslatorAddress { get; set; } = "translator.html";

    public static Options Load(string filePath)
    {
        var options = new Options();
        if (File.Exists(filePath))
        {
            using var stream = File.OpenRead(filePath);
            options = (Options)serializer.Deserialize(stream);
        }

        options.FilePath = filePath;
        return options;
    }

    public void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
        using var stream = File.Create(FilePath);
        serializer.Serialize(stream, this);
    }
}
