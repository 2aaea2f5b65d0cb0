/*
 * Classifies a native service reply frame and extracts its payload. Error reads the frame's root
 * element: any name other than Error gives None, and an Error root gives the value of its Type
 * attribute. Any parse failure gives Syntax. GetData uses Error to return the frame unchanged
 * unless it is an Execution error, and then returns that element's text.
 */
using System.Xml;
using ManagedFramework.Utility;

namespace ManagedFramework.Protocol
{
    /// <summary>
    /// Reads the reply frames of the native services: an error reply is
    /// &lt;Error Type="Execution"&gt;text&lt;/Error&gt;, any other frame is data.
    /// </summary>
    public class ReplyParser
    {
        public enum ErrorType
        {
            None,
            Syntax,
            Execution
        }

        private static ReplyParser pInstance;

        public static ReplyParser Instance
        {
            get
            {
                if (pInstance == null)
                    pInstance = new ReplyParser();
                return pInstance;
            }
        }

        public ErrorType Error(string frame)
        {
            Xml xml = new Xml();
            try
            {
                XmlReader reader = xml.CreateStringReader(frame);
                reader.MoveToContent();
                if (reader.LocalName != "Error")
                    return ErrorType.None;
                // The attribute is matched case-insensitively, so Type="execution" gives
                // Execution. A missing or unknown Type makes Parse throw, which ends as Syntax.
                return (ErrorType)System.Enum.Parse(typeof(ErrorType), reader.GetAttribute("Type"), true);
            }
            catch (System.Exception)
            {
                return ErrorType.Syntax;
            }
            finally
            {
                // The Xml helper is closed on every path, including the early None return.
                xml.Close();
            }
        }

        public string GetData(string frame)
        {
            if (Error(frame) != ErrorType.Execution)
                return frame;
            Xml xml = new Xml();
            try
            {
                XmlReader reader = xml.CreateStringReader(frame);
                reader.MoveToContent();
                return reader.ReadElementContentAsString();
            }
            finally
            {
                xml.Close();
            }
        }
    }
}
