/*
 * Contract for an element tied to a source line that validates itself into a PerfoError.
 */
namespace PerfoDataModel
{
    interface IRowElement
    {
        int LineId { get; set; }
        PerfoError Validate();
    }
}
