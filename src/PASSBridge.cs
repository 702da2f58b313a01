/*
 * Wraps native serial-port and adapter handles, plus a read-only string list, in classes exposed
 * to COM through auto-dual class interfaces. An Adapter opens Serial objects from its own handle,
 * and Manager keeps Adapters in a string-keyed dictionary that close disposes and empties. Both
 * handle wrappers check their pointer before every native call, so a released or never-opened
 * handle yields fixed default values instead of a native call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CobraNet.PASSBridge
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Serial : IDisposable
	{
		/// <summary>
		/// Owned native handle; ReleaseSerial sets it to null, after which every member returns its
		/// fallback value and every setter does nothing.
		/// </summary>
		private unsafe pa.cn.serial_t* serial;

		private unsafe void ReleaseSerial()
		{
			bool flag = this.serial != null;
			if (flag)
			{
				Module1.acp(this.serial, 1U);
				// Clearing the pointer makes a second Dispose a no-op instead of a second native
				// release.
				this.serial = null;
			}
		}

		public unsafe int baud_rate
		{
			get
			{
				int result;
				bool flag = this.serial != null;
				if (flag)
				{
					// With no handle the getter returns 0 and the setter silently drops the value.
					result = Module1.avn(this.serial);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				bool flag = this.serial != null;
				if (flag)
				{
					Module1.avo(this.serial, value);
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Native release happens only on explicit disposal; with no finalizer, an undisposed instance
		/// keeps its native port.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
		{
			// Dispose(false) releases nothing, so only Dispose() frees the port.
			bool flag = bDisposing;
			if (flag)
			{
				this.ReleaseSerial();
			}
		}

		public unsafe int tx_delay
		{
			get
			{
				int result;
				bool flag = this.serial != null;
				if (flag)
				{
					result = Module1.avp(this.serial);
				}
				else
				{
					// The fallback here is 50, not the 0 the other getters return.
					result = 50;
				}
				return result;
			}
			set
			{
				bool flag = this.serial != null;
				if (flag)
				{
					Module1.avq(this.serial, value);
				}
			}
		}

		public unsafe int tx_buf_size
		{
			get
			{
				int result;
				bool flag = this.serial != null;
				if (flag)
				{
					// The native size is halved here and doubled in the setter, so setting 512
					// passes 1024 and reading gives back 512; an odd native value such as 1025
					// reads as 512.
					result = Module1.avr(this.serial) / 2;
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				bool flag = this.serial != null;
				if (flag)
				{
					Module1.avs(this.serial, value * 2);
				}
			}
		}

		public unsafe int rx_buf_size
		{
			get
			{
				int result;
				bool flag = this.serial != null;
				if (flag)
				{
					// Uses the same halving and doubling as tx_buf_size.
					result = Module1.avt(this.serial) / 2;
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				bool flag = this.serial != null;
				if (flag)
				{
					Module1.avu(this.serial, value * 2);
				}
			}
		}

		/// <summary>
		/// Read-only, as is rx_dropped; both report 0 once the handle is gone.
		/// </summary>
		public unsafe int rx_depth
		{
			get
			{
				int result;
				bool flag = this.serial != null;
				if (flag)
				{
					result = Module1.avv(this.serial);
				}
				else
				{
					result = 0;
				}
				return result;
			}
		}

		public unsafe int rx_dropped
		{
			get
			{
				int result;
				bool flag = this.serial != null;
				if (flag)
				{
					result = Module1.avw(this.serial);
				}
				else
				{
					result = 0;
				}
				return result;
			}
		}

		public unsafe int read_interval_timeout
		{
			get
			{
				int result;
				bool flag = this.serial != null;
				if (flag)
				{
					result = Module1.avx(this.serial);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				bool flag = this.serial != null;
				if (flag)
				{
					Module1.avy(this.serial, value);
				}
			}
		}

		public unsafe int read_total_timeout_multiplier
		{
			get
			{
				int result;
				bool flag = this.serial != null;
				if (flag)
				{
					result = Module1.avz(this.serial);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				bool flag = this.serial != null;
				if (flag)
				{
					Module1.awa(this.serial, value);
				}
			}
		}

		public unsafe int read_total_timeout_constant
		{
			get
			{
				int result;
				bool flag = this.serial != null;
				if (flag)
				{
					result = Module1.awb(this.serial);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				bool flag = this.serial != null;
				if (flag)
				{
					Module1.awc(this.serial, value);
				}
			}
		}

		/// <summary>
		/// Takes ownership of the pointer without checking it, so a null pointer gives an inert
		/// object whose members all return fallbacks.
		/// </summary>
		protected internal unsafe Serial(pa.cn.serial_t* s)
		{
			this.serial = s;
		}

		public unsafe void rx_flush()
		{
			bool flag = this.serial != null;
			if (flag)
			{
				// Does nothing once the handle has been released.
				Module1.awd(this.serial);
			}
		}
	}

	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Adapter : IDisposable
	{
		private unsafe pa.cn.adapter_t* adapter;

		protected internal unsafe Adapter(pa.cn.adapter_t* adapter)
		{
			this.adapter = adapter;
		}

		private unsafe void ReleaseAdapter()
		{
			bool flag = this.adapter != null;
			if (flag)
			{
				// Nulled afterwards so repeated disposal releases the adapter only once.
				Module1.acr(this.adapter, 1U);
				this.adapter = null;
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
		{
			bool flag = bDisposing;
			if (flag)
			{
				this.ReleaseAdapter();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Returns null after the adapter is released; otherwise each call wraps a new native
		/// handle, which the caller must dispose, since disposing the Adapter does not dispose the
		/// Serial objects it opened.
		/// </summary>
		public unsafe Serial open_serial()
		{
			Serial result = null;
			bool flag = this.adapter != null;
			if (flag)
			{
				result = new Serial(Module1.open_serial(this.adapter));
			}
			return result;
		}
	}
}

namespace CobraNet.PASSBridge
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class StringVector
	{
		public int length
		{
			get
			{
				int num = this.stringValues.Length;
				return num;
			}
		}

		public string this[int index]
		{
			get
			{
				string value = this.at(index);
				return value;
			}
		}

		public string at(int index)
		{
			// Negative indexes and indexes equal to or past the length both throw.
			bool flag = index < 0 || index >= this.stringValues.Length;
			if (flag)
			{
				throw new IndexOutOfRangeException();
			}
			string result = this.stringValues[index];
			return result;
		}

		protected internal StringVector(string[] values)
		{
			// Keeps the caller's array reference, so later changes to that array show through this
			// vector.
			this.stringValues = values;
		}

		public StringVector()
		{
			// An empty vector has length 0, and every at call throws.
			this.stringValues = new string[0];
		}

		private string[] stringValues;
	}
}

namespace CobraNet.PASSBridge
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public partial class Manager
	{
		public StringVector adapters
		{
			get
			{
				// Each read calls GetAdapters; nothing is cached in this property.
				StringVector adapters = this.GetAdapters();
				return adapters;
			}
		}

		public void show_console()
		{
			Module1.AllocConsole();
		}

		public void close()
		{
			// Skips null entries, then clears the dictionary, so a second close has nothing left
			// to dispose.
			foreach (Adapter adapter in this.adapterDictionary.Values)
			{
				bool flag = adapter != null;
				if (flag)
				{
					adapter.Dispose();
				}
			}
			this.adapterDictionary.Clear();
		}

		public Manager()
		{
			this.adapterDictionary = new Dictionary<string, Adapter>();
		}

		/// <summary>
		/// close is the only member here that empties this dictionary.
		/// </summary>
		protected Dictionary<string, Adapter> adapterDictionary;
	}
}
