/*
 * Handles an employee-role-created event inside a saga state machine. It copies the event's id and
 * role onto the saga instance, sends a create command to a queue, and then continues the behavior
 * chain. Faults pass straight through unchanged.
 */
namespace Zennovik.Core.Activity.UserManagement.StateMachineActivities
{
    using System;
    using System.Threading.Tasks;
    using Automatonymous;
    using MassTransit;
    using GreenPipes;
    using StateMachineInstances;
    using Contract.UserManagement.Events;

    public class EmployeeRoleActivity : Activity<EmployeeRoleState, IEmployeeRoleCreated>
    {
        public void Accept(StateMachineVisitor visitor)
        {
            visitor.Visit(this);
        }

        public async Task Execute(BehaviorContext<EmployeeRoleState, IEmployeeRoleCreated> context, Behavior<EmployeeRoleState, IEmployeeRoleCreated> next)
        {
            // The event id becomes the saga's correlation id, which the command below also reuses
            // as its Id.
            context.Instance.CorrelationId = context.Data.Id;
            context.Instance.EmployeeRole = context.Data.EmployeeRole;
            // The send endpoint comes from the ConsumeContext payload, and the queue: address
            // names the target queue directly rather than through an exchange.
            var endpoint = await context.GetPayload<ConsumeContext>().GetSendEndpoint(
                new Uri("queue:create-employee-role"));
            // MassTransit builds an ICreateEmployeeRole message from this anonymous object by
            // matching property names.
            await endpoint.Send<ICreateEmployeeRole>(new
            {
                Id = context.Instance.CorrelationId,
                context.Instance.EmployeeRole
            });
            // Next runs only after the send completes, so an exception during the send stops the
            // remaining activities from running.
            await next.Execute(context).ConfigureAwait(false);
        }

        public Task Faulted<TException>(BehaviorExceptionContext<EmployeeRoleState, IEmployeeRoleCreated, TException> context, Behavior<EmployeeRoleState, IEmployeeRoleCreated> next) where TException : Exception
        {
            return next.Faulted(context);
        }

        public void Probe(ProbeContext context)
        {
            context.CreateScope("employee-role");
        }
    }
}
