/*
 * Holds one message string; the feedback form deserializes the server's JSON reply into it and
 * reads Message.
 */
namespace Exam.App_Code
{
    public class ShowMessage
    {
        private string _msg;
        public ShowMessage(string msg)
        {
            this.Message = msg;
        }
        public string Message
        {
            get { return _msg; }
            set { _msg = value; }
        }
    }
}
