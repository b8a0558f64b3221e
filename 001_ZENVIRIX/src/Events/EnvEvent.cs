/*
 * Event payload types for environment change, environment reset, weather effect and run effect
 * notifications. Each one implements IEvent and only stores its constructor arguments, with
 * optional ones defaulting to false or null; for example, new RunEffectEvent(true) has isChange
 * false and no prefab.
 */
using UnityEngine;

namespace Events
{
	public class EnvChangeEvent : IEvent
	{
		public int index;

		public int type;

		public bool isRecover;

		public EnvChangeEvent(int _index, int _type, bool _recover = false)
		{
			index = _index;
			type = _type;
			isRecover = _recover;
		}
	}

	public class EnvResetEvent : IEvent
	{
	}

	public class WeatherEffectEvent : IEvent
	{
		public bool isActive;

		public GameObject fxPrefab;

		public WeatherEffectEvent(bool _active, GameObject _prefab = null)
		{
			isActive = _active;
			fxPrefab = _prefab;
		}
	}

	public class RunEffectEvent : IEvent
	{
		public bool isActive;

		public bool isChange;

		public GameObject runFxPrefab;

		public RunEffectEvent(bool _active, bool _Change = false, GameObject _prefab = null)
		{
			isActive = _active;
			isChange = _Change;
			runFxPrefab = _prefab;
		}
	}
}
