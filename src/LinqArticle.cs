using System.Configuration;

namespace torreNex.Business
{
    internal class LinqArticle : ArticleDataContext
    {
        /// <summary>
        /// Connects through the MSSQLConnectionString app setting; a missing key passes null to the
        /// base constructor.
        /// </summary>
        public LinqArticle()
            : base(ConfigurationManager.AppSettings["MSSQLConnectionString"])
        {

        }
    }
}
