/*
 * A message box with one radio button per option text, whose checked option is returned along with
 * the button result. The radio buttons live in a panel that the concrete window supplies from its
 * markup. Before that panel exists, the setters store their values but build or update nothing, so
 * RadioButtonsText must be set after construction to create the buttons. SelectedIndex may be set
 * before or after the texts.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace QuareFen.Wpf.Dialogs
{
    public abstract class RadioButtonMessageBoxDialog2WindowBase : MessageBoxDialog2Base
    {
        private string[] radioButtonsText = Array.Empty<string>();
        private int selectedIndex;

        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                selectedIndex = value;
                UpdateRadioButtonsSelection();
            }
        }

        public string[] RadioButtonsText
        {
            get => radioButtonsText;
            set
            {
                radioButtonsText = value ?? throw new ArgumentNullException(nameof(RadioButtonsText));
                CreateRadioButtons();
            }
        }

        /// <summary>
        /// The selection comes from the buttons' live checked state, not from SelectedIndex, so it
        /// reflects what the user clicked.
        /// </summary>
        public override object GetResult() => new RadioButtonMessageBoxDialogResult
        {
            MessageBoxResult = (MessageBoxResult)Result,
            SelectedRadioButtonIndex = GetSelectionIndex()
        };

        private void UpdateRadioButtonsSelection()
        {
            if (StackPanel == null)
            {
                return;
            }

            for (int i = 0; i < StackPanel.Children.Count; i++)
            {
                if (StackPanel.Children[i] is RadioButton radioButton)
                {
                    // Checks only the button at selectedIndex and unchecks the rest; a negative or
                    // too-large index leaves all unchecked. For example, index 1 of three options
                    // checks the second button.
                    bool isChecked = selectedIndex >= 0 && selectedIndex == i;
                    radioButton.IsChecked = isChecked;
                }
            }
        }

        private void CreateRadioButtons()
        {
            if (StackPanel == null)
            {
                return;
            }

            StackPanel.Children.Clear();

            for (int i = 0; i < RadioButtonsText.Length; i++)
            {
                var radioButton = new RadioButton { VerticalAlignment = VerticalAlignment.Top, Content = RadioButtonsText[i] };

                // set margin top 10 for all but first element
                if (i > 0)
                {
                    radioButton.Margin = new Thickness(0, 10, 0, 0);
                }

                // Applies a SelectedIndex set before the texts; later changes go through
                // UpdateRadioButtonsSelection.
                if (i == SelectedIndex)
                {
                    radioButton.IsChecked = true;
                }

                StackPanel.Children.Add(radioButton);
            }
        }

        private int GetSelectionIndex()
        {
            int searchIndex = -1;

            // search for the selected element
            for (int i = 0; i < StackPanel.Children.Count; i++)
            {
                if (StackPanel.Children[i] is RadioButton radioButton)
                {
                    if (radioButton.IsChecked == true)
                    {
                        searchIndex = i;
                        break;
                    }
                }
            }

            // Returns -1 when no button is checked. Otherwise it returns the child position, which
            // equals the option index because CreateRadioButtons cleared the panel before adding
            // its buttons.
            return searchIndex;
        }

        protected abstract StackPanel StackPanel { get; }
    }

    public partial class RadioButtonMessageBoxDialog2Window : RadioButtonMessageBoxDialog2WindowBase
    {
        public RadioButtonMessageBoxDialog2Window()
        {
            this.InitializeComponent();
        }

        protected override StackPanel StackPanel => this.StackPanelInternal;
    }

    public class RadioButtonMessageBoxDialogResult
    {
        public MessageBoxResult MessageBoxResult { get; set; }

        public int SelectedRadioButtonIndex { get; set; }
    }
}
