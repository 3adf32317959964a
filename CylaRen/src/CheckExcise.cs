/*
 * Holds one row for a good: its row number, code, name, excise string and a check flag, with the
 * strings starting empty rather than null.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CylaRen
{
    public class CheckExcise : INotifyPropertyChanged
    {
        public bool IsCheck { get; set; } = false;
        public string RowNumber { get; set; } = string.Empty;
        public string GoodCode { get; set; } = string.Empty;
        public string GoodName { get; set; } = string.Empty;
        public string Excise { get; set; } = string.Empty;
    
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName supplies the calling property's name when no argument is passed.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public CheckExcise()
        {
           
        }
    }
}
