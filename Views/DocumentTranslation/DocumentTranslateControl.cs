using System;
using System.Windows.Controls;
using DeepL.Utilities.Events;
using DeepL.ViewModels.Messages;

namespace DeepL.Views.DocumentTranslation;

/// <summary>
/// The document tab: lists the files handed in for translation. Translating them is the server's
/// work, which is not part of this program.
/// </summary>
public class DocumentTranslateControl : ListBox
{
    public DocumentTranslateControl(IEventAggregator events) =>
        events.Observe<TranslateFile>().Subscribe(message => Items.Add(message.FilePath));
}
