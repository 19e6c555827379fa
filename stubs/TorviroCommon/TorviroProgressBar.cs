// Plain stand-in for the maker's TorviroCommon.Controls.TorviroProgressBar: no window, it only writes its message.
using System;

namespace TorviroCommon.Controls
{
    public class TorviroProgressBar
    {
        public TorviroProgressBar ShowProgress(int min, int max, string message, bool bCancel)
        {
            Console.WriteLine(message);
            return this;
        }

        public void SetProgressPosition(int position) { }

        public void Close() { }
    }
}
