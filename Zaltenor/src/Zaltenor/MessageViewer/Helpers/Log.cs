using System;
using System.Text;

using System.Diagnostics;

namespace Zaltenor.Toys
{
	/// <summary>
	/// Класс предоставляет представление для системы журналирования.
	/// <remarks>Все методы класса <see cref="Log"/> являются потокобезопасными.</remarks>
	/// </summary>
	public class Log : IDisposable
	{
#region Delegates
		/// <summary>
		/// Делегат обработки события сообщения журнала.
		/// </summary>
		/// <param name="message">Текст сообщения журнала.</param>
		public delegate void LogDelegate(string message);
#endregion Delegates

#region Events
		/// <summary>
		/// Событие, связанное с сообщением об ошибке журнала.
		/// </summary>
		public static event LogDelegate LogErrorEvent;

		/// <summary>
		/// Событие, связанное с сообщением предупреждения журнала.
		/// </summary>
		public static event LogDelegate LogWarningEvent;

		/// <summary>
		/// Событие, связанное с информационным сообщением журнала.
		/// </summary>
		public static event LogDelegate LogInformationEvent;
#endregion Events

#region Public Methods
		/// <summary>
		/// Инициализирует экземпляр класса <see cref="Log"/> связанный с указанным именем.
		/// Экземпляр будет записывать входы/выходы в журнал.
		/// </summary>
		public Log(string name) : this(name, true) { }

		/// <summary>
		/// Инициализирует экземпляр класса <see cref="Log"/> связанный с указанным именем.
		/// </summary>
		public Log(string name, bool bounds)
		{
			_name = name;
			_bounds = bounds;
			// With bounds set, construction, Dispose and finalization each log an information
			// message, so listeners can follow the lifetime of each named log.
			if (_bounds) Info("Engage");
		}

		/// <summary>
		/// Уничтожает журналируемый объект <see cref="Log"/>.
		/// </summary>
		~Log()
		{
			// Runs only for instances that were never disposed, because Dispose suppresses
			// finalization; the message then reaches the listeners from the finalizer thread.
			if (_bounds) Info("Disengage");
		}

		/// <summary>
		/// Возвращает сообщение с именем журнала
		/// </summary>
		private string Message(string message)
		{
			// Every message is prefixed with the log name, e.g. "Reader:> Engage".
			return _name + ":> " + message;
		}

		/// <summary>
		/// Выполняет запись в журнал информационного сообщения.
		/// </summary>
		public void Info(string message) { Info(message, null); }

		/// <summary>
		/// Выполняет запись в журнал информационного сообщения.
		/// </summary>
		public void Info(string message, Exception e)
		{
			// The events are static, so each listener receives messages from every Log instance,
			// invoked synchronously on the calling thread.
			if (LogInformationEvent != null) LogInformationEvent(this.MessageExceptionToString(message, e));
		}

		/// <summary>
		/// Выполняет запись в журнал предупреждения.
		/// </summary>
		public void Warning(string message) { Warning(message, null); }

		/// <summary>
		/// Выполняет запись в журнал предупреждения.
		/// </summary>
		public void Warning(string message, Exception e)
		{
			if (LogWarningEvent != null) LogWarningEvent(this.MessageExceptionToString(message, e));
		}

		/// <summary>
		/// Выполняет запись в журнал ошибки.
		/// </summary>
		public void Error(string message) { Error(message, null); }

		/// <summary>
		/// Выполняет запись в журнал ошибки.
		/// </summary>
		public void Error(string message, Exception e)
		{
			if (LogErrorEvent != null) LogErrorEvent(this.MessageExceptionToString(message, e));
		}

		/// <summary>
		/// Формат вывода сообщения в журнал
		/// </summary>
		/// <param name="message">Сообщение журнала</param>
		/// <param name="e">Исключение журнала</param>
		/// <returns>Строка, содержащая изменения журнала и информацию об исключении</returns>
		public string MessageExceptionToString(string message, Exception e)
		{
			StringBuilder result = new StringBuilder();
			result.Append(Message(message));
			if (e != null)
			{
				result.Append(Environment.NewLine);
				result.Append(ExceptionToString(e));
			}

			return result.ToString();
		}

		/// <summary>
		/// Строковое представление исключения журнала.
		/// </summary>
		/// <returns> Полная строка, содержащая всю информацию об исключении</returns>
		public static string ExceptionToString(Exception e)
		{
            // Null fields are skipped and each present one ends with a new line; a null exception
            // yields an empty string.
            StringBuilder result = new StringBuilder();
			if (e != null)
			{
				result.Append(AppendStringArg(e.Message));
				result.Append(AppendStringArg(e.Source));
				result.Append(AppendStringArg(e.HelpLink));
				result.Append(AppendStringArg(e.StackTrace));

				// Inner exceptions are appended recursively, one block per level, separated by a
				// new line.
				if (e.InnerException != null)
				{
					result.Append(Environment.NewLine + ExceptionToString(e.InnerException));
				}
			}
			return result.ToString();
		}

		/// <summary>
		/// Добавляет строковый аргумент в конец строки.
		/// </summary>
		/// <returns>Полученная строка</returns>
		public static string AppendStringArg(string arg)
		{
			string result = string.Empty;
			if (arg != null)
			{
				result = arg + Environment.NewLine;
			}
			return result;
		}
#endregion Public Methods

		#region IDisposable Members
		/// <summary>
		/// Завершает работу журналируемого объекта <see cref="Log"/>.
		/// </summary>
		public void Dispose()
		{
			if (_bounds) this.Info("Close");
			// Keeps the finalizer from also logging "Disengage" after "Close".
			GC.SuppressFinalize(this);
		}
		#endregion

#region Private Variables
		private bool _bounds = true;
		private string _name;
#endregion Private Variables
	}
}
