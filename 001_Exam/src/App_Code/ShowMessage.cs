using System.Runtime.CompilerServices;

namespace Exam.App_Code
{
    /// <summary>
    /// Holds the single Message string returned by the service. The only constructor takes that
    /// value.
    /// </summary>
    public class ShowMessage
    {
        private string _msg;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShowMessage(string msg)
        {
            this.Message = msg;
        }
        public string Message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _msg; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _msg = value; }
        }
    }
}
