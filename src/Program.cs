/*
 * Starts a generic host that runs MassTransit over RabbitMQ and hosts the employee-role saga state
 * machine. The registered hosted service starts the bus when the host starts and stops it on
 * shutdown, and the saga's receive endpoints are derived from the registrations.
 */
namespace Zennovik.Core.Activity
{
    using MassTransit;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Hosting;
    using UserManagement.StateMachineInstances;
    using UserManagement.StateMachines;

    public class Program
    {
        public static void Main(string[] args)
        {
            Host.CreateDefaultBuilder(args)
                .ConfigureServices((hostContext, services) =>
                {
                    services.AddMassTransit(x =>
                    {
                        // No MongoDB here: MassTransit's in-memory saga repository stands in for it.
                        x.AddSagaStateMachine<EmployeeRoleStateMachine, EmployeeRoleState>().InMemoryRepository();
                        x.UsingRabbitMq((context, cfg) =>
                        {
                            // The broker host comes from the RabbitMq:Host configuration key,
                            // falling back to localhost when that key is absent.
                            cfg.Host(hostContext.Configuration["RabbitMq:Host"] ?? "localhost");
                            // Creates receive endpoints for the registered saga state machine,
                            // named by MassTransit's conventions.
                            cfg.ConfigureEndpoints(context);
                        });
                    });
                    services.AddMassTransitHostedService();
                })
                .Build()
                .Run();
        }
    }
}
