/*
 * Checks Manager against this machine's network interfaces through the loopback interface named
 * "lo", so a host without an interface of that name fails most of these tests. The tests cover the
 * adapter list, the process's single console, caching of one Adapter per name, null for unknown
 * names, release on close, and StringVector's bounds checks.
 */
using System;
using Xunit;

namespace CobraNet.PASSBridge.Tests
{
	public class ManagerTests
	{
		[Fact]
		public void adapters_lists_this_machines_interfaces()
		{
			StringVector adapters = new Manager().adapters;
			bool found = false;
			for (int i = 0; i < adapters.length; i++)
			{
				found = found || adapters.at(i) == "lo";
			}
			Assert.True(found);
		}

		[Fact]
		public void show_console_allocates_the_one_console()
		{
			new Manager().show_console();
			// AllocConsole gives 0 once the console is taken, so 0 here shows that show_console
			// already took it.
			Assert.Equal(0, Module1.AllocConsole());
		}

		[Fact]
		public void open_keeps_one_adapter_a_name()
		{
			Manager manager = new Manager();
			Assert.Same(manager.open("lo"), manager.open("lo"));
			Assert.Null(manager.open("no such adapter"));
		}

		[Fact]
		public void close_releases_every_adapter()
		{
			Manager manager = new Manager();
			Adapter adapter = manager.open("lo");
			manager.close();
			// A released adapter gives null for a new port, and because the cache was emptied,
			// open builds a fresh Adapter.
			Assert.Null(adapter.open_serial());
			Assert.NotSame(adapter, manager.open("lo"));
		}
	}

	public class StringVectorTests
	{
		[Fact]
		public void at_and_indexer_guard_both_ends()
		{
			StringVector adapters = new Manager().adapters;
			Assert.Throws<IndexOutOfRangeException>(() => adapters.at(-1));
			Assert.Throws<IndexOutOfRangeException>(() => adapters.at(adapters.length));
			Assert.Throws<IndexOutOfRangeException>(() => adapters[adapters.length]);
			Assert.Equal(adapters.at(0), adapters[0]);
		}

		[Fact]
		public void new_vector_is_empty()
		{
			StringVector empty = new StringVector();
			Assert.Equal(0, empty.length);
			Assert.Throws<IndexOutOfRangeException>(() => empty.at(0));
		}
	}
}
