/*
 * Tests Serial on a port of the loopback adapter. The tests compare the managed properties with
 * the native serial_t, which they reach by reflection on the private field serial, and they also
 * check how a disposed port behaves.
 */
using System.Reflection;
using Xunit;

namespace CobraNet.PASSBridge.Tests
{
	public class SerialTests
	{
		private static Serial open()
		{
			Serial result = new Manager().open("lo").open_serial();
			return result;
		}

		private static unsafe pa.cn.serial_t* native(Serial serial)
		{
			// Reflection returns a pointer field boxed, and Pointer.Unbox turns it back into a raw
			// pointer.
			object pointer = typeof(Serial).GetField("serial", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(serial);
			pa.cn.serial_t* result = (pa.cn.serial_t*)Pointer.Unbox(pointer);
			return result;
		}

		private static int[] read(Serial serial)
		{
			int[] result = { serial.baud_rate, serial.tx_delay, serial.tx_buf_size, serial.rx_buf_size,
				serial.read_interval_timeout, serial.read_total_timeout_multiplier, serial.read_total_timeout_constant,
				serial.rx_depth, serial.rx_dropped };
			return result;
		}

		[Fact]
		public unsafe void settings_read_back_as_set_and_flush_empties()
		{
			Serial serial = open();
			serial.baud_rate = 9600;
			serial.tx_delay = 20;
			serial.tx_buf_size = 256;
			serial.rx_buf_size = 128;
			serial.read_interval_timeout = 3;
			serial.read_total_timeout_multiplier = 4;
			serial.read_total_timeout_constant = 5;
			Assert.Equal(new[] { 9600, 20, 256, 128, 3, 4, 5, 0, 0 }, read(serial));
			// The native side holds twice each buffer size that is set, so 256 becomes 512 and 128
			// becomes 256.
			Assert.Equal(512, native(serial)->tx_buf_size);
			Assert.Equal(256, native(serial)->rx_buf_size);
			// Nothing else feeds the receive depth, so the test writes it straight into native
			// memory.
			native(serial)->rx_depth = 7;
			Assert.Equal(7, serial.rx_depth);
			serial.rx_flush();
			Assert.Equal(0, serial.rx_depth);
		}

		[Fact]
		public void disposed_port_reports_defaults()
		{
			Serial serial = open();
			serial.baud_rate = 9600;
			serial.tx_delay = 20;
			serial.rx_buf_size = 128;
			serial.Dispose();
			serial.baud_rate = 4800;
			serial.tx_buf_size = 64;
			// After Dispose, sets are ignored and reads give a new port's values: 50 for tx_delay
			// and 0 elsewhere. The second Dispose must not throw.
			Assert.Equal(new[] { 0, 50, 0, 0, 0, 0, 0, 0, 0 }, read(serial));
			serial.Dispose();
		}
	}
}
