// Stand-in for the native pa::cn library, the device behind it and Win32's AllocConsole, none of
// which exists on this machine. The adapters are this machine's network interfaces; a serial port
// is plain native memory whose receive counters no device feeds.
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace pa.cn
{
	public struct adapter_t
	{
	}

	public struct serial_t
	{
		public int baud_rate;
		public int tx_delay;
		public int tx_buf_size;
		public int rx_buf_size;
		public int rx_depth;
		public int rx_dropped;
		public int read_interval_timeout;
		public int read_total_timeout_multiplier;
		public int read_total_timeout_constant;
	}
}

internal static unsafe class Module1
{
	private static bool console;

	/// <summary>
	/// A process has one console at most: the first call returns 1, every later call 0.
	/// </summary>
	public static int AllocConsole()
	{
		int result = 0;
		bool flag = !Module1.console;
		if (flag)
		{
			Module1.console = true;
			result = 1;
		}
		return result;
	}

	public static string[] list_adapters()
	{
		string[] result = NetworkInterface.GetAllNetworkInterfaces().Select(n => n.Name).ToArray();
		return result;
	}

	/// <summary>
	/// Opens the interface of that name; null for a name that is not one of this machine's.
	/// </summary>
	public static pa.cn.adapter_t* open_adapter(string name)
	{
		pa.cn.adapter_t* result = null;
		bool flag = Module1.list_adapters().Contains(name);
		if (flag)
		{
			result = (pa.cn.adapter_t*)Marshal.AllocHGlobal(sizeof(pa.cn.adapter_t));
		}
		return result;
	}

	/// <summary>
	/// A new port starts with a 50 ms transmit delay and every other field 0.
	/// </summary>
	public static pa.cn.serial_t* open_serial(pa.cn.adapter_t* adapter)
	{
		pa.cn.serial_t* result = (pa.cn.serial_t*)Marshal.AllocHGlobal(sizeof(pa.cn.serial_t));
		*result = new pa.cn.serial_t { tx_delay = 50 };
		return result;
	}

	public static void* acp(pa.cn.serial_t* serial, uint flags)
	{
		Marshal.FreeHGlobal((IntPtr)serial);
		return serial;
	}

	public static void* acr(pa.cn.adapter_t* adapter, uint flags)
	{
		Marshal.FreeHGlobal((IntPtr)adapter);
		return adapter;
	}

	public static int avn(pa.cn.serial_t* s)
	{
		return s->baud_rate;
	}

	public static void avo(pa.cn.serial_t* s, int value)
	{
		s->baud_rate = value;
	}

	public static int avp(pa.cn.serial_t* s)
	{
		return s->tx_delay;
	}

	public static void avq(pa.cn.serial_t* s, int value)
	{
		s->tx_delay = value;
	}

	public static int avr(pa.cn.serial_t* s)
	{
		return s->tx_buf_size;
	}

	public static void avs(pa.cn.serial_t* s, int value)
	{
		s->tx_buf_size = value;
	}

	public static int avt(pa.cn.serial_t* s)
	{
		return s->rx_buf_size;
	}

	public static void avu(pa.cn.serial_t* s, int value)
	{
		s->rx_buf_size = value;
	}

	public static int avv(pa.cn.serial_t* s)
	{
		return s->rx_depth;
	}

	public static int avw(pa.cn.serial_t* s)
	{
		return s->rx_dropped;
	}

	public static int avx(pa.cn.serial_t* s)
	{
		return s->read_interval_timeout;
	}

	public static void avy(pa.cn.serial_t* s, int value)
	{
		s->read_interval_timeout = value;
	}

	public static int avz(pa.cn.serial_t* s)
	{
		return s->read_total_timeout_multiplier;
	}

	public static void awa(pa.cn.serial_t* s, int value)
	{
		s->read_total_timeout_multiplier = value;
	}

	public static int awb(pa.cn.serial_t* s)
	{
		return s->read_total_timeout_constant;
	}

	public static void awc(pa.cn.serial_t* s, int value)
	{
		s->read_total_timeout_constant = value;
	}

	/// <summary>
	/// Empties the receive buffer.
	/// </summary>
	public static void awd(pa.cn.serial_t* s)
	{
		s->rx_depth = 0;
	}
}
