using System;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Services;
using PelvaZo.Services.Timers;
using Xunit;

namespace PelvaZo.Tests.Services
{
    public class TimerServiceTests
    {
        [Fact]
        public void One_shot_timer_fires_once_when_due_and_completes_once()
        {
            using var supervisor = new TimerSupervisor(NullLoggerFactory.Instance);
            var timerService = new TimerService(NullLoggerFactory.Instance, supervisor);
            int fired = 0, completed = 0;

            timerService.CreateTimer(TimeSpan.Zero, () => fired++, onCompleted: () => completed++, name: "once");
            supervisor.NotifyObservers();
            supervisor.NotifyObservers();
            supervisor.NotifyObservers();

            Assert.Equal(1, fired);
            Assert.Equal(1, completed);
        }

        [Fact]
        public void Auto_reset_timer_fires_on_every_due_tick_until_its_handle_is_disposed()
        {
            using var supervisor = new TimerSupervisor(NullLoggerFactory.Instance);
            var timerService = new TimerService(NullLoggerFactory.Instance, supervisor);
            int fired = 0, completed = 0;

            var handle = timerService.CreateAutoResetTimer(TimeSpan.Zero, () => fired++, onCompleted: () => completed++);
            supervisor.NotifyObservers();
            supervisor.NotifyObservers();
            handle.Dispose();
            supervisor.NotifyObservers();

            Assert.Equal(2, fired);
            Assert.Equal(1, completed);
        }

        [Fact]
        public void Timer_is_not_fired_before_its_interval_and_errors_go_to_its_handler()
        {
            using var supervisor = new TimerSupervisor(NullLoggerFactory.Instance);
            var timerService = new TimerService(NullLoggerFactory.Instance, supervisor);
            int late = 0;
            Exception error = null;

            timerService.CreateTimer(TimeSpan.FromHours(1), () => late++);
            timerService.CreateTimer(TimeSpan.Zero, () => throw new InvalidOperationException("boom"), onError: ex => error = ex);
            supervisor.NotifyObservers();

            Assert.Equal(0, late);
            Assert.IsType<InvalidOperationException>(error);
        }
    }
}
