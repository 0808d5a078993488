/*
 * Stores large amounts as a mantissa and a base-1000 exponent, with exponents written as letters
 * (1 is A, 26 is Z, 27 is AA). SetMoney keeps the mantissa's magnitude in [1, 1000) wherever the
 * exponent can move, and gives zero unit 0. Constructors, ToString, hashing and the ordering
 * operators call it. Arithmetic aligns or combines units and builds a new normalized Money.
 * Doubles and strings such as "1.5 B" convert implicitly.
 */
using System;
using UnityEngine;

namespace Lanvabex
{
	[Serializable]
	public struct Money : System.IEquatable<Money>
	{
		public struct MoneyToInt32
		{
			/// <summary>
			/// When valid is false the amount was out of range and value is 0.
			/// </summary>
			public bool valid;
			public int value;

			public MoneyToInt32(bool valid, int value)
			{
				this.valid = valid;
				this.value = value;
			}
		}

		public struct MoneyToInt64
		{
			public bool valid;
			public long value;

			public MoneyToInt64(bool valid, long value)
			{
				this.valid = valid;
				this.value = value;
			}
		}
		
		const int AlphabetNumber = 26;
		const int UnitRate = 1000;

		[SerializeField]
		double value;
		[SerializeField]
		uint unit;

		public Money(double value)
		{
			this.value = value;
			this.unit = 0;

			SetMoney();
		}

		public Money(double value, uint unit)
		{
			this.unit = unit;
			this.value = value;

			SetMoney();
		}

		public Money(double value, string unitString)
		{
			this.value = value;
			this.unit = GetUnitFromString(unitString);

			SetMoney();
		}

		/// <summary>
		/// Example: 1500000 at unit 0 becomes 1500 at unit 1, then 1.5 at unit 2, shown as "1.50
		/// B"; 0.5 at unit 1 becomes 500 at unit 0.
		/// </summary>
		void SetMoney()
		{
			if (this.value == 0f)
			{
				this.unit = 0;
				return;
			}

			// Stops at unit 0, so a mantissa below 1 stays as it is when no smaller unit exists.
			while (Math.Abs(value) < 1)
			{
				if (this.unit == 0)
					return;

				this.value *= UnitRate;
				this.unit--;
			}

			while (Math.Abs(value) >= UnitRate)
			{
				this.value /= UnitRate;
				this.unit++;
			}
		}

		public string GetValue()
		{
			return GetValue("0.00");
		}

		public string GetValue(string format)
		{
			return value.ToString(unit == 0 ? "0.##" : format);
		}

		public string GetUnit()
		{
			return GetUnitString(unit);
		}

		/// <summary>
		/// Bijective base 26: unit 27 gives (27-1)%26 = 0, which is 'A', and (27-1)/26 = 1 adds the
		/// prefix "A", giving "AA"; unit 26 gives just "Z".
		/// </summary>
		static string GetUnitString(uint unit)
		{
			if (unit == 0)
				return string.Empty;

			string result = string.Empty;

            result = ((char)((unit - 1) % AlphabetNumber + 'A')).ToString();

			if ((unit - 1) / AlphabetNumber > 0)
				result = GetUnitString((unit - 1) / AlphabetNumber) + result;

			return result;
		}

		/// <summary>
		/// Inverse of GetUnitString: "AA" gives 1×26 + 1 = 27.
		/// </summary>
		static uint GetUnitFromString(string unitString)
		{
			uint value = 0;

			char[] charArray = unitString.ToCharArray();
			for (int i = 0; i < charArray.Length; i++)
				value += (uint)(charArray[i] - 'A' + 1) * (uint)Mathf.Pow(AlphabetNumber, charArray.Length - i - 1);

			return value;
		}
		
		public MoneyToInt32 ToInt32()
		{
			if (this > Int32.MaxValue || this < Int32.MinValue)
				return new MoneyToInt32(false, 0);
			// The range check converts the int limit to Money and compares in Money terms; only
			// then is the amount expanded as value × 1000^unit.
			return new MoneyToInt32(true, (int)(value * Mathf.Pow(UnitRate, unit)));
		}

		public MoneyToInt64 ToInt64()
		{
			if (this > Int64.MaxValue || this < Int64.MinValue)
				return new MoneyToInt64(false, 0);
			return new MoneyToInt64(true, (long)(value * Mathf.Pow(UnitRate, unit)));
		}
		
		public override string ToString()
		{
			return ToString("0.00");
		}

		public string ToString(string format)
		{
			return ToString(format, true);
		}

		public string ToString(string format, bool showUnit)
		{
			SetMoney();

			var valueString = GetValue(format);
			if (showUnit == false)
				return valueString;
            
			if (unit == 0)
				return valueString;
			return valueString + " " + GetUnitString(unit);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is Money))
				return false;
			return Equals((Money) obj);
		}

		public bool Equals(Money other)
		{
			return value == other.value && unit == other.unit;
		}

		public override int GetHashCode()
		{
			SetMoney();
			// Normalizes first, then hashes value plus unit×1000.
			return (value + unit * UnitRate).GetHashCode();
		}

		public static Money operator *(Money m1, Money m2)
		{
			// Mantissas multiply and exponents add: 2 A × 3 B gives 6 C.
			return new Money(m1.value * m2.value, m1.unit + m2.unit);
		}

		public static Money operator /(Money m1, Money m2)
		{
			//Fix for underflow
			if (m1.unit < m2.unit)
				return new Money(m1.value / m2.value * Mathf.Pow(1 / (float)UnitRate, m2.unit - m1.unit), 0);

			return new Money(m1.value / m2.value, m1.unit - m2.unit);
		}

		public static Money operator +(Money m1, Money m2)
		{
			var maxUnit = (uint)Mathf.Max(m1.unit, m2.unit);
			// The operand with the smaller unit is divided by 1000 per step of difference: 1.5 B +
			// 500 A gives 1.5 + 0.5 = 2.00 B.
			return new Money(m1.value * Mathf.Pow(1 / (float)UnitRate, maxUnit - m1.unit) + m2.value * Mathf.Pow(1 / (float)UnitRate, maxUnit - m2.unit), maxUnit);
		}

		public static Money operator -(Money m1, Money m2)
		{
			var maxUnit = (uint)Mathf.Max(m1.unit, m2.unit);
			return new Money(m1.value * Mathf.Pow(1 / (float)UnitRate, maxUnit - m1.unit) - m2.value * Mathf.Pow(1 / (float)UnitRate, maxUnit - m2.unit), maxUnit);
		}

		public static bool operator >(Money m1, Money m2)
		{
			//To avoid floating point error
			m1.SetMoney();
			m2.SetMoney();

			// The parameters are struct copies, so normalizing them leaves the caller's values
			// untouched. With mantissas in [1, 1000), a higher unit always outweighs: 999 A scores
			// 1999 and 1 B scores 2001.
			return m1.value + m1.unit * (long)UnitRate * (m1.value < 0 ? -1 : 1) > m2.value + m2.unit * (long)UnitRate * (m2.value < 0 ? -1 : 1);
		}

		public static bool operator <(Money m1, Money m2)
		{
			//To avoid floating point error
			m1.SetMoney();
			m2.SetMoney();

			return m1.value + m1.unit * (long)UnitRate * (m1.value < 0 ? -1 : 1) < m2.value + m2.unit * (long)UnitRate * (m2.value < 0 ? -1 : 1);
		}

		public static bool operator >=(Money m1, Money m2)
		{
			// The equality half compares value and unit exactly as stored, without normalizing.
			return m1 > m2 || m1 == m2;
		}

		public static bool operator <=(Money m1, Money m2)
		{
			return m1 < m2 || m1 == m2;
		}

		public static bool operator !=(Money m1, Money m2)
		{
			return m1.value != m2.value || m1.unit != m2.unit;
		}

		public static bool operator ==(Money m1, Money m2)
		{
			return m1.value == m2.value && m1.unit == m2.unit;
		}

		public static implicit operator Money(double value)
		{
			return new Money(value);
		}

		public static explicit operator double(Money money)
		{
			// Expands to a plain number: 1.5 B gives 1500000.
			return money.value * Math.Pow(UnitRate, money.unit);
		}
		
		public static implicit operator Money(string value)
		{
			// Splits on a space: one part is read as a plain number, two parts as a number plus
			// unit letters; a failed parse gives zero.
			var arr = value.Split(' ');
			if (arr.Length == 1)
			{
				try
				{
					return new Money(Convert.ToDouble(arr[0]));
				}
				catch
				{
					return new Money(0);
				}
			}
			else
			{
				try
				{
					return new Money(Convert.ToDouble(arr[0]), arr[1]);
				}
				catch
				{
					return new Money(0);
				}
			}
		}
	}
}
