namespace CobraNet.PASSBridge
{
	public partial class Manager
	{
		private StringVector GetAdapters()
		{
			StringVector result = new StringVector(Module1.list_adapters());
			return result;
		}

		/// <summary>
		/// Gives the adapter kept under this name, else opens it and keeps it; null for a name that
		/// the native library does not have.
		/// </summary>
		public unsafe Adapter open(string name)
		{
			Adapter result;
			bool flag = !this.adapterDictionary.TryGetValue(name, out result);
			if (flag)
			{
				pa.cn.adapter_t* adapter = Module1.open_adapter(name);
				bool flag2 = adapter != null;
				if (flag2)
				{
					result = new Adapter(adapter);
					this.adapterDictionary.Add(name, result);
				}
			}
			return result;
		}
	}
}
