using System;
namespace MrgSort
{
	internal static class Module1
	{
		[STAThread]
		private static void Main()
		{
			global::System.Windows.Forms.Application.Run(new Form1());
		}
		// The native operator new: size bytes of unmanaged memory.
		internal static unsafe void* @new(uint size)
		{
			return (void*)global::System.Runtime.InteropServices.Marshal.AllocHGlobal((int)size);
		}
		// The native operator delete: frees memory from @new.
		internal static unsafe void delete(void* p)
		{
			global::System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)p);
		}
	}
}
