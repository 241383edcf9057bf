/*
 * Holds one employee role saga's state: the correlation id (stored as the MongoDB document id),
 * version, current state and role.
 */
namespace Zennovik.Core.Activity.UserManagement.StateMachineInstances
{
    using System;
    using Automatonymous;
    using MongoDB.Bson.Serialization.Attributes;
    using MassTransit.Saga;
    using global::UserManagement.Domain.Entities.Common;

    public class EmployeeRoleState : SagaStateMachineInstance, ISagaVersion
    {
        [BsonId]
        public Guid CorrelationId { get; set; }
        /// <summary>
        /// Required by ISagaVersion; the saga repository compares it to detect concurrent updates.
        /// </summary>
        public int Version { get; set; }
        public int CurrentState { get; set; }
        public EmployeeRole EmployeeRole { get; set; }
    }
}
