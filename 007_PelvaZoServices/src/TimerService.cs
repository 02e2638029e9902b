/*
 * Builds SupervisedTimer observers and subscribes them to the shared ITimerSupervisor, handing the
 * returned IDisposable back to the caller. CreateTimer makes timers with isReoccurring false and
 * can take a name, which gets a random suffix. CreateAutoResetTimer makes timers with
 * isReoccurring true and passes no name. Each overload that takes a plain Action wraps it, so both
 * kinds of callback reach the same constructor.
 */
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Timers;
using System;

namespace PelvaZo.Services
{
	public class TimerService : ITimerService
	{
		private readonly ITimerSupervisor _timerSupervisor;
		private readonly ILoggerFactory _loggerFactory;

		public TimerService(ILoggerFactory loggerFactory, ITimerSupervisor timerSupervisor)
		{
			_loggerFactory = loggerFactory;
			_timerSupervisor = timerSupervisor;
		}

		public IDisposable CreateTimer(TimeSpan interval, Action onElapsed, Action<Exception> onError = null, Action onCompleted = null, string name = null)
		{
			SupervisedTimer observer = new SupervisedTimer(_loggerFactory!, interval, delegate
			{
				onElapsed();
			}, onError, onCompleted, isReoccurring: false, RandomizeName(name));
			return _timerSupervisor.Subscribe(observer);
		}

		public IDisposable CreateTimer(TimeSpan interval, Action<DateTime> onElapsed, Action<Exception> onError = null, Action onCompleted = null, string name = null)
		{
			SupervisedTimer observer = new SupervisedTimer(_loggerFactory!, interval, onElapsed, onError, onCompleted, isReoccurring: false, RandomizeName(name));
			return _timerSupervisor.Subscribe(observer);
		}

		public IDisposable CreateAutoResetTimer(TimeSpan interval, Action onElapsed, Action<Exception> onError = null, Action onCompleted = null)
		{
			SupervisedTimer observer = new SupervisedTimer(_loggerFactory!, interval, delegate
			{
				onElapsed();
			}, onError, onCompleted, isReoccurring: true);
			return _timerSupervisor.Subscribe(observer);
		}

		public IDisposable CreateAutoResetTimer(TimeSpan interval, Action<DateTime> onElapsed, Action<Exception> onError = null, Action onCompleted = null)
		{
			SupervisedTimer observer = new SupervisedTimer(_loggerFactory!, interval, onElapsed, onError, onCompleted, isReoccurring: true);
			return _timerSupervisor.Subscribe(observer);
		}

		/// <summary>
		/// Null or empty names are returned as they are. Otherwise a suffix from 0 to 99 is added,
		/// so "poll" might become "poll-42". Two timers can still end up with the same suffix.
		/// </summary>
		private string RandomizeName(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return name;
			}
			return $"{name}-{new Random().Next(0, 100)}";
		}
	}
}
