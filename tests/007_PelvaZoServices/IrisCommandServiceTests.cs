/*
 * Checks that IrisCommandService.Execute turns page calls to action into AutomationEvent commands
 * published through the event aggregator. ShowQuarantine and StartTrial each publish one command,
 * while an unknown action and a null call to action publish nothing and do not throw. The
 * constructor receives null for two services, so Execute must not touch them on these paths.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Core.Enums;
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Iris;
using PelvaZo.Services.Iris.Models.ControlStatementChain;
using PelvaZo.Services.Services;
using Prism.Events;
using Xunit;

namespace PelvaZo.Tests.Services
{
    public class IrisCommandServiceTests
    {
        [Fact]
        public void A_page_call_to_action_opens_the_page_through_its_automation_command_and_an_unknown_one_does_nothing()
        {
            var events = new EventAggregator();
            var commands = new List<AutomationCommand>();
            // Every published command is collected in order for the final comparison.
            events.GetEvent<AutomationEvent>().Subscribe(commands.Add);
            var service = new IrisCommandService(events, new OSFacilities(), null!, null!, new DevelopmentEnvironmentService(), NullLoggerFactory.Instance);
            var message = new Message { Id = 7 };

            service.Execute(message, new CallToAction { Action = CommonIrisTargetActions.ShowQuarantine });
            service.Execute(message, new CallToAction { Action = CommonIrisTargetActions.StartTrial });
            service.Execute(message, new CallToAction { Action = "cta-unknown" });
            service.Execute(message, null!);

            // Exactly these two commands, in this order, show that the unknown action and the null
            // call to action were skipped.
            Assert.Equal(new[] { AutomationCommand.ShowQuarantine, AutomationCommand.Trial }, commands);
        }
    }
}
