namespace Zaltenor.Mail
{
	/// <summary>
	/// specifies behavior of working subsystem (module)
	/// </summary>
	public interface IAppModule
	{
		/// <summary>
		/// Called in the order Init, Run, Done.
		/// </summary>
		void Init();
		void Run();
		void Done();
	}
}
