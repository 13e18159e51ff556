/*
 * Stands for a group of unrecognized kind; its CheckSyntax returns an error every time.
 */
using System;

namespace PerfoDataModel.Groups
{
    internal class GroupUnknown : Group
    {
        protected override PerfoError CheckSyntax()
        {
            return new PerfoError(LineId) { Message = String.Format("Неизвестная группа", LineId) };
        }
    }
}
