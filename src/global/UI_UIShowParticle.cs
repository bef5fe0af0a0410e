/*
 * Hosts a pooled particle effect in a graph and can move itself along a curve. Spawn attaches the
 * effect, and Dispose destroys it. MoveTarget starts a coroutine on CoroutineManger that moves xy
 * from its current point to the target over about 0.5 s, using BezierCurve each frame.
 */
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

namespace @global
{
	public class UI_UIShowParticle : GComponent
	{

		private EffectBase eBase;
		private GoWrapper wrapper;
		private float time;

		public const string URL = "ui://2ubyok8onk2r4g";

		public GGraph m_loader;
		public static UI_UIShowParticle CreateInstance()
		{
			return (UI_UIShowParticle)UIPackage.CreateObject("global","UIShowParticle");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_loader = (GGraph)this.GetChildAt(0);
   			this.OnCreate();
		}

		override public void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			this.OnDispose();
			base.Dispose();
		}

		public void Spawn(EffectId id)
		{
			eBase =  SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(id);
			// With AutoRelease off, the effect stays until OnDispose destroys it.
			eBase.AutoRelease = false;
			eBase.ReStart();

			wrapper = new GoWrapper(eBase.gameObject);

			m_loader.SetNativeObject(wrapper);
		}


		private void OnDispose()
		{
			if (wrapper != null)
				wrapper.wrapTarget = null;
			if (eBase != null)
				eBase.DestoryThis();
			eBase = null;
		}

		private void OnCreate()
		{
		}

		public void MoveTarget(UnityEngine.Vector2 target)
		{
			Vector2 P0 = this.xy;
			// P1 is the offset to the target; BezierCurve keeps its x but replaces its y.
			Vector2 P1 = target-P0;

			SingletonManagerBase<CoroutineManger>.GetInstance().StartCoroutine(CreateUpgradeEffect (P0, P1 , target));
		}

		private  IEnumerator CreateUpgradeEffect(Vector2 P0, Vector2 P1, Vector2 P2)
		{
			time = 0;
			while (true) 
			{
				// time*2 maps the 0.5 s run onto t from 0 to 1, and the loop exits after the frame
				// in which time passes 0.5.
				this.xy = BezierCurve (P0, P1, P2, time*2.0f);

				Debug.Log ("xy|"+this.xy);
				time += Time.deltaTime;
				if (time > 0.5) 
				{
					break;
				}
				yield return 0;
			}
		}

		public static Vector2 BezierCurve(Vector2 P0, Vector2 P1, Vector2 P2,float t)
		{
			Vector2 C = Vector2.zero;

			float ax = (1-t)*(1-t);
			float bx = t*(1-t);
			float cx = t*t;

			// For P0 (0,0) and P2 (100,200), P1 becomes (100,-100); at t 0.5 the result is 0.25*P0
			// + 0.5*P1 + 0.25*P2 = (75,0).
			P1.y = (P0.y-P2.y)/2;
			C = (P0)*ax + 2.0f*P1*bx + P2*cx;

			return C;
		}
	}
}
