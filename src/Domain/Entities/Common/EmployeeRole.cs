/*
 * Plain data class for a role, carried by both message contracts.
 */
namespace UserManagement.Domain.Entities.Common
{
    public class EmployeeRole
    {
        public string Name { get; set; }
    }
}
