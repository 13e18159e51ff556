/*
 * Base for row elements holding raw text in Value and a source line number, with subclass-supplied
 * validation.
 */
namespace PerfoDataModel
{
    public abstract class DomainObject : IRowElement
    {
        public abstract PerfoError Validate();
        public virtual string Value { get; set; }

        public string ToOriginalString()
        {
            return Value;
        }

        public int LineId { get; set; }
    }
}
