/*
 * Declares the option sets for classification kind, data format (Xml or Json) and which window to
 * open.
 */
using System.Resources;

namespace Exam.App_Code
{
    public enum ClassType { Paper,SubjectClass}

    public enum Format { Xml ,Json}

    public enum OpenShowType { MainWindow, ErrorLink ,FavoriteWindow,NodesWindow,ProgressWindow }
}
