/*
 * Carries one validation result: a message, a severity, and the id of the line or object it refers
 * to. Validators return one of these, or null when there is nothing to report.
 */
namespace PerfoDataModel
{
    public class PerfoError
    {
        #region Members

        private string _message;
        private int _domainObjectId;
        /// <summary>
        /// Severity starts as Error, so object initializers that set only Message and
        /// DomainObjectId still produce errors.
        /// </summary>
        private PerfoErrorSeverity _severity = PerfoErrorSeverity.Error;

        #endregion Members

        #region Constructors

        public PerfoError()
        {
        }

        // Конструктор для просто ошибок
        public PerfoError(int domainObjectId)
        {
            _domainObjectId = domainObjectId;
        }

        #endregion Constructors

        #region Properties

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        public PerfoErrorSeverity Severity
        {
            get { return _severity; }
            set { _severity = value; }
        }

        public int DomainObjectId
        {
            get { return _domainObjectId; }
            set { _domainObjectId = value; }
        }

        #endregion Properties
    }
}
