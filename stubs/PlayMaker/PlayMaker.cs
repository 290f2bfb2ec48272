// Stand-in for the PlayMaker state-machine plug-in (plain): the host plays a state by calling its
// actions' OnEnter and OnUpdate, and follows the events that they send.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public class Fsm
	{
		/// <summary>
		/// The events sent, in order.
		/// </summary>
		public readonly List<string> events = new List<string>();

		public void Event(string fsmEventName)
		{
			events.Add(fsmEventName);
		}
	}

	public abstract class FsmStateAction
	{
		public Fsm Fsm = new Fsm();
		public bool Finished { get; private set; }

		public virtual void OnEnter()
		{
		}

		public virtual void OnUpdate()
		{
		}

		public void Finish()
		{
			Finished = true;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(string category)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RequiredFieldAttribute : Attribute
	{
	}
}

public class PlayMakerFSM : MonoBehaviour
{
}
