/*
 * Builds a value on the first read of Value and returns that same value afterwards, with a second
 * check under the lock so racing threads run the factory once.
 */
using System;

namespace Zaltenor.Mail
{
	public sealed class Lazy<T>
	{
		private readonly object padlock = new object();

		private readonly Func<T> createValue;
		private bool isValueCreated;
		private T value;

		public Lazy(Func<T> createValue)
		{
			if (createValue == null)
				throw new ArgumentNullException("createValue");

			this.createValue = createValue;
		}

		public override string ToString()
		{
			return Value.ToString();
		}

		public T Value
		{
			get
			{
				if (!isValueCreated)
				{
					lock (padlock)
					{
						if (!isValueCreated)
						{
							// The flag is set only after createValue returns, so a throwing
							// factory leaves it unset and the next read tries again.
							value = createValue();
							isValueCreated = true;
						}
					}
				}

				return value;
			}
		}

		public bool IsValueCreated
		{
			get { lock (padlock) { return isValueCreated; } }
		}
	}
}
