/*
 * Declares the same read-only identity, audit and active/deleted members for events that
 * IBaseCommand declares for commands.
 */
namespace Zennovik.Core.Activity
{
    using System;
    public interface IBaseEvent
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
