/*
 * Checks the saga on MassTransit's in-memory test harness. Publishing an IEmployeeRoleCreated
 * event should cause an ICreateEmployeeRole command to be sent with the same Id and role. It
 * should also leave a saga instance that stores the role. The harness starts before publishing and
 * stops in the finally block, so the bus shuts down even when an assertion fails.
 */
namespace Zennovik.Core.Activity.Tests
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using MassTransit;
    using MassTransit.Testing;
    using Microsoft.Extensions.DependencyInjection;
    using Xunit;
    using global::UserManagement.Domain.Entities.Common;
    using Contract.UserManagement.Events;
    using UserManagement.StateMachineInstances;
    using UserManagement.StateMachines;

    public class EmployeeRoleStateMachineTests
    {
        [Fact]
        public async Task CreatedEventSendsCreateCommandAndStoresRole()
        {
            await using var provider = new ServiceCollection()
                .AddMassTransitInMemoryTestHarness(x =>
                {
                    x.AddSagaStateMachine<EmployeeRoleStateMachine, EmployeeRoleState>().InMemoryRepository();
                    // Registers the saga harness so the test can look up stored instances by
                    // correlation Id.
                    x.AddSagaStateMachineTestHarness<EmployeeRoleStateMachine, EmployeeRoleState>();
                })
                .BuildServiceProvider(true);
            var harness = provider.GetRequiredService<InMemoryTestHarness>();
            var sagaHarness = provider.GetRequiredService<IStateMachineSagaTestHarness<EmployeeRoleState, EmployeeRoleStateMachine>>();
            await harness.Start();
            try
            {
                var id = Guid.NewGuid();
                await harness.Bus.Publish<IEmployeeRoleCreated>(new { Id = id, EmployeeRole = new EmployeeRole { Name = "Manager" } });

                // Any waits up to the harness timeout for a sent command, which gives the
                // asynchronous saga time to act before the checks below.
                Assert.True(await harness.Sent.Any<ICreateEmployeeRole>());
                var command = harness.Sent.Select<ICreateEmployeeRole>().Single().Context.Message;
                Assert.Equal(id, command.Id);
                Assert.Equal("Manager", command.EmployeeRole.Name);
                Assert.Equal("Manager", sagaHarness.Sagas.Contains(id).EmployeeRole.Name);
            }
            finally
            {
                await harness.Stop();
            }
        }
    }
}
