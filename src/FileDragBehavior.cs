/*
 * Attaches to a UI element so files can be dropped on it, forwarding their paths to a bound
 * acceptor. While dragging, a copy is offered only when the data holds a file list and the
 * acceptor picks between one and MaxCountPerDrag of those files. On drop, the whole file list is
 * handed to AcceptDrop. The handlers use preview events, which tunnel from the root down, so they
 * run before the element's children see the drag.
 */
using DeepL.ViewModels.MainWindow;
using Microsoft.Xaml.Behaviors;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DeepL.Views.MainWindow
{
    public sealed class FileDragBehavior : Behavior<UIElement>
    {
        private static readonly string allowedFileFormat = DataFormats.FileDrop;
        private static readonly int defaultMaxCountPerDrag = 100;

        public static readonly DependencyProperty AcceptorProperty = DependencyProperty.Register(
            nameof(Acceptor),
            typeof(IFileDropAcceptor),
            typeof(FileDragBehavior),
            new PropertyMetadata(null)
        );
        public IFileDropAcceptor Acceptor
        {
            get => (IFileDropAcceptor)GetValue(AcceptorProperty);
            set => SetValue(AcceptorProperty, value);
        }

        public static readonly DependencyProperty MaxCountPerDragProperty = DependencyProperty.Register(
            nameof(MaxCountPerDrag),
            typeof(int),
            typeof(FileDragBehavior),
            new PropertyMetadata(defaultMaxCountPerDrag)
        );
        public int MaxCountPerDrag
        {
            get => (int)GetValue(MaxCountPerDragProperty);
            set => SetValue(MaxCountPerDragProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            if (AssociatedObject is { } associatedObject)
            {
                associatedObject.PreviewDragOver += OnDragOver;
                associatedObject.PreviewDrop += OnDrop;
            }
        }

        protected override void OnDetaching()
        {
            if (AssociatedObject is { } associatedObject)
            {
                associatedObject.PreviewDragOver -= OnDragOver;
                associatedObject.PreviewDrop -= OnDrop;
            }
            base.OnDetaching();
        }

        // Inspired by https://stackoverflow.com/a/8708900
        private void RefuseDrop(DragEventArgs e) =>
            e.Effects = DragDropEffects.None;

        // Similar to https://stackoverflow.com/a/8708900
        private bool ProcessDropAllowed(DragEventArgs e)
        {
            // Set in both outcomes, so the event is handled and the bubbling DragOver and Drop
            // handlers that come after it are skipped.
            e.Handled = true;
            if (
                e.AllowedEffects.HasFlag(DragDropEffects.Copy) &&
                e.Data.GetDataPresent(allowedFileFormat)
            )
            {
                e.Effects = DragDropEffects.Copy;
                return true;
            }
            RefuseDrop(e);
            return false;
        }

        private void OnDragOver(object sender, DragEventArgs e)
        {
            // The acceptor filters the dragged paths first, so the count covers only the files it
            // would take.
            var draggedAcceptedFiles = Acceptor.SelectFilesToAccept(TryGetFilesToDrop(e));
            var count = draggedAcceptedFiles.Count();
            // With the default of 100, dragging 101 accepted files, or files the acceptor selects
            // none of, refuses the drop.
            var supported = ProcessDropAllowed(e)
                && count <= MaxCountPerDrag && count > 0;
            if (!supported)
            {
                RefuseDrop(e);
            }
        }

        private void OnDrop(object sender, DragEventArgs e)
        {
            if (ProcessDropAllowed(e))
            {
                var files = TryGetFilesToDrop(e);
                Acceptor.AcceptDrop(files);
            }
        }

        /// <summary>
        /// Falls back to an empty array when the data holds no file list, so the acceptor never
        /// receives null.
        /// </summary>
        private IEnumerable<string> TryGetFilesToDrop(DragEventArgs e) =>
            e.Data.GetData(allowedFileFormat) as string[] // documented to be a string[] in 4.7
            ?? new string[] { };
    }
}
