namespace CobraNet.PASSBridge
{
	public partial class Manager
	{
		private StringVector GetAdapters()
		{
			StringVector result = new StringVector(Module1.list_adapters());
			return result;
		}
	}
}
