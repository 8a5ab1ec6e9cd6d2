using System;
using System.Diagnostics;

namespace cs_execute
{
	/// <summary>
	/// Runs a command for the forms.
	/// </summary>
	public class CommandObj
	{
		/// <summary>
		/// Opens the file with the program that its type is associated with, as Process.Start
		/// does; a failure is thrown to the caller.
		/// </summary>
		public void Run(string command)
		{
			Process.Start(command);
		}
	}
}
