/*
 * These generic wrappers hand a one-, two- or three-argument Action to ParamCommandBase. Each one
 * reports its type arguments, in parameter order, through the Types override.
 * ConsoleCommandManager is a MonoBehaviour with only a constructor.
 */
using System;
using UnityEngine;
using Zenrobex.Console;

namespace Zenrobex.Console
{
	public class ParamCommand1<T> : ParamCommandBase
	{
		private Type[] types = { typeof(T) };
		
		public ParamCommand1(Action <T> onParamCommand)
			: base(onParamCommand)
		{}
		
		protected override Type[] Types
		{
			get{return types;}
		}
	}
	
	public class ParamCommand2<T, U> : ParamCommandBase
	{
		/// <summary>
		/// The array order follows the Action parameters, so ParamCommand2&lt;int, string&gt;
		/// reports {int, string}.
		/// </summary>
		private Type[] types = { typeof(T), typeof(U) };
		
		public ParamCommand2(Action <T, U> onParamCommand)
			: base(onParamCommand)
		{}
		
		protected override Type[] Types
		{
			get{return types;}
		}
	}
	
	public class ParamCommand3<T, U, V> : ParamCommandBase
	{
		private Type[] types = { typeof(T), typeof(U), typeof(V) };
		
		public ParamCommand3(Action <T, U, V> onParamCommand)
			: base(onParamCommand)
		{}
		
		protected override Type[] Types
		{
			get{return types;}
		}
	}

	public class ConsoleCommandManager : MonoBehaviour
	{
		public ConsoleCommandManager()
			: base()
		{
		}
	}

}  // namespace Zenrobex.Console
