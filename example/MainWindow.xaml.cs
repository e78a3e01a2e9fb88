/*
 * Two click handlers each show a message box and write the outcome into AnswerText: one through a
 * modal MessageBoxDialog2 window, the other by presenting a MessageBoxView through
 * WpfDialogPresenter.
 */
using System.Windows;
using QuareFen.Presentation.Dialogs;
using QuareFen.Wpf.Dialogs;
using QuareFen.Wpf.Windows;
using MessageBoxImage = QuareFen.Wpf.Dialogs.MessageBoxImage;

namespace QuareFen.Example
{
    public partial class MainWindow : OfficeSuiteWindow
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void OnMessageBoxClick(object sender, RoutedEventArgs e)
        {
            var dialog = new MessageBoxDialog2
            {
                Owner = this,
                Title = "Save",
                Text = "Save the changes before closing?",
                MessageBoxButton = MessageBoxButton.YesNoCancel,
                MessageBoxImage = MessageBoxImage.Question
            };
            // ShowDialog blocks until the dialog closes, so GetResult then reads its final answer.
            dialog.ShowDialog();
            AnswerText.Text = $"Message box: {dialog.GetResult()}";
        }

        private async void OnMessageBoxViewClick(object sender, RoutedEventArgs e)
        {
            var content = new MessageBoxContent("Delete", "Delete the selected slide?", MessageBoxSeverity.Warning,
                [new(new(null, StandardLabel.Yes)), new(new(null, StandardLabel.No))], 0);
            var host = new DialogHost(new DialogSurface(this, DataContext));
            var viewModel = new MessageBoxViewModel(content, host);
            var view = new MessageBoxView { DataContext = viewModel };

            // IDialogPresenter shows a surface until its host closes, and the view model closes
            // this host when a button answers, so Answer holds the chosen index or stays null.
            await new WpfDialogPresenter([new WindowDialogShell()]).PresentAsync(new DialogSurface(view, viewModel), host);
            // Answer indexes Buttons, so 0 reads Yes and 1 reads No; null means closed without a
            // button.
            AnswerText.Text = viewModel.Answer is int answer
                ? $"Message box view: {content.Buttons[answer].Label.Kind}"
                : "Message box view: closed without an answer";
        }
    }
}
