using System;
using System.Threading.Tasks;
using UnityEngine;

namespace BGLib.AppFlow.Initialization
{
	public static class UnityAsyncHelper
	{
		/// <summary>
		/// Starts the call without waiting for it and logs its exception rather than losing it.
		/// </summary>
		public static async void InvokeSafe<T1, T2, T3>(Func<T1, T2, T3, Task> func, T1 arg1, T2 arg2, T3 arg3)
		{
			try
			{
				await func(arg1, arg2, arg3);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}
	}
}
