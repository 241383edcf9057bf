/*
 * Declares read-only members for a command's identity, creation and modification audit data, and
 * active/deleted flags.
 */
namespace Zennovik.Core.Activity
{
    using System;

    public interface IBaseCommand
    {
        Guid Id { get; }

        DateTime? CreatedOn { get; }
        Guid? CreatedById { get; }

        DateTime? ModifiedOn { get; }
        Guid ModifiedById { get; }

        bool IsActive { get; }
        bool Deleted { get; }
    }
}
