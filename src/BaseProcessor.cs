/*
 * Stores the file path for converters; toText defaults to an empty string.
 */
namespace NOfficeTxtFileLib
{
    public class BaseProcessor
    {
        protected string m_Path;

        public BaseProcessor(string path)
        {
            m_Path = path;
        }

        public virtual string toText()
        {
            return "";
        }
    }
}
