/*
 * Event data holding message, action and param strings; the constructors set only message and
 * action.
 */
using System;
namespace Ixlavio.Calculation.Isokorb.KST.Main.Position
{
	public class GcEventArgs : EventArgs
	{
		public string message;
		public string action;
		public string param;

		public GcEventArgs()
		{
		}

		public GcEventArgs(string message = "")
		{
			this.message = message;
		}
		/// <summary>
		/// A single string argument picks the one-parameter constructor, so it becomes message, not
		/// action.
		/// </summary>
		public GcEventArgs(string action = "", string message = "")
		{
			this.action = action;
			this.message = message;
		}
	}
}
