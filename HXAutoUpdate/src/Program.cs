/*
 * Hands a single AutoUpdate instance to the service control manager to run.
 */
using System.ServiceProcess;

namespace HXAutoUpdate
{
	internal static class Program
	{
		private static void Main()
		{
			ServiceBase[] ServicesToRun;
			ServicesToRun = new ServiceBase[] { new AutoUpdate() };
			ServiceBase.Run(ServicesToRun);
		}
	}
}
