/*
 * Lists the adapter names, opens the adapter named by the first argument, and sets its serial
 * port's baud rate and both buffer sizes from the next two arguments. It then prints the port's
 * settings and counters, flushes and releases the port, and closes the manager. The exit code is 1
 * for an unknown adapter name and 0 otherwise.
 */
using System;

namespace CobraNet.PASSBridge.Example
{
	/// <summary>
	/// The library's caller: example ADAPTER BAUD_RATE BUFFER_SIZE.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			int result = 0;
			Manager manager = new Manager();
			manager.show_console();
			StringVector names = manager.adapters;
			for (int i = 0; i < names.length; i++)
			{
				Console.WriteLine("adapter: " + names[i]);
			}
			// open returns null, not an exception, for a name that is not among the adapters
			// listed above.
			Adapter adapter = manager.open(args[0]);
			bool flag = adapter == null;
			if (flag)
			{
				Console.WriteLine("no adapter named " + args[0]);
				result = 1;
			}
			else
			{
				Serial serial = adapter.open_serial();
				serial.baud_rate = int.Parse(args[1]);
				// The third argument sizes both the transmit and the receive buffer.
				serial.tx_buf_size = int.Parse(args[2]);
				serial.rx_buf_size = int.Parse(args[2]);
				Console.WriteLine("baud_rate: " + serial.baud_rate);
				Console.WriteLine("tx_delay: " + serial.tx_delay);
				Console.WriteLine("tx_buf_size: " + serial.tx_buf_size);
				Console.WriteLine("rx_buf_size: " + serial.rx_buf_size);
				Console.WriteLine("rx_depth: " + serial.rx_depth);
				Console.WriteLine("rx_dropped: " + serial.rx_dropped);
				Console.WriteLine("read_interval_timeout: " + serial.read_interval_timeout);
				Console.WriteLine("read_total_timeout_multiplier: " + serial.read_total_timeout_multiplier);
				Console.WriteLine("read_total_timeout_constant: " + serial.read_total_timeout_constant);
				serial.rx_flush();
				serial.Dispose();
			}
			manager.close();
			return result;
		}
	}
}
