/*
 * Data holders: ClickInfo pairs a string key with a Value holding integers X and Y and an href
 * string.
 */
namespace Zaltenor.MV.Ribbon {
	public class ClickInfo {
		private string key;
		private Value value;

		public string Key {
			get { return key; }
			set { key = value; }
		}

		public Value Value {
			get { return value; }
			// The field needs "this." because inside a setter "value" names the incoming
			// parameter.
			set { this.value = value; }
		}
	}

	public class Value {
		private int x;
		private int y;
		private string href;

		public int X {
			get { return x; }
			set { x = value; }
		}

		public int Y {
			get { return y; }
			set { y = value; }
		}

		public string Href {
			get { return href; }
			set { href = value; }
		}
	}
}
