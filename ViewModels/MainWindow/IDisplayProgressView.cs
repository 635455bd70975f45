/*
 * Shows a cancellable progress message and returns a handle to close it.
 */
using System;

namespace DeepL.ViewModels.MainWindow;

public interface IDisplayProgressView
{
    IProgressView Show(string message, Action cancelCallback);
}
