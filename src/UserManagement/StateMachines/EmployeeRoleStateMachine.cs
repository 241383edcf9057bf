/*
 * Defines a saga that reacts to an employee-role-created event by running EmployeeRoleActivity and
 * moving the new instance to Created. Instances are keyed by the event's Id.
 */
namespace Zennovik.Core.Activity.UserManagement.StateMachines
{
    using Automatonymous;
    using Contract.UserManagement.Events;
    using StateMachineActivities;
    using StateMachineInstances;

    public class EmployeeRoleStateMachine : MassTransitStateMachine<EmployeeRoleState>
    {
        public EmployeeRoleStateMachine()
        {
            InstanceState(x => x.CurrentState, Created);

            // The message Id becomes the saga's CorrelationId, so each distinct Id starts or finds
            // its own instance.
            Event(() => EmployeeRoleCreated, x => x.CorrelateById(context => context.Message.Id));

            Initially(
                When(EmployeeRoleCreated)
                    .Activity(x => x.OfType<EmployeeRoleActivity>())
                    .TransitionTo(Created));
        }

        public State Created { get; private set; }

        public Event<IEmployeeRoleCreated> EmployeeRoleCreated { get; private set; }
    }
}
