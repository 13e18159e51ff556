using System;

namespace PerfoCheck.Controls
{
    /// <summary>
    /// Carries the DomainObjectId of a clicked error, that is the 1-based report line it points
    /// to.
    /// </summary>
    public class DomainObjectIdEventArgs : EventArgs
    {
        public DomainObjectIdEventArgs(int domainObjectId)
        {
            DomainObjectId = domainObjectId;
        }

        public int DomainObjectId { get; private set; }
    }
}
