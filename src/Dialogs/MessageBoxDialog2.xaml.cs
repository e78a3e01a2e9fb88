/*
 * Code-behind that loads the markup-defined content of a message box window.
 */
namespace QuareFen.Wpf.Dialogs
{
    public partial class MessageBoxDialog2 : MessageBoxDialog2Base
    {
        public MessageBoxDialog2()
        {
            this.InitializeComponent();
        }
    }
}
