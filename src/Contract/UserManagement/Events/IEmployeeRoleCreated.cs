/*
 * Event contract carrying an EmployeeRole; its inherited Id correlates the saga instance.
 */
namespace Zennovik.Core.Activity.Contract.UserManagement.Events
{
    using global::UserManagement.Domain.Entities.Common;

    public interface IEmployeeRoleCreated : IBaseEvent
    {
        EmployeeRole EmployeeRole { get; }
    }
}
