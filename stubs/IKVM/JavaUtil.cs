// Replacement for IKVM's java.util and java.text (IKVM not served): the members the converted Java code calls, on .NET collections and dates.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace java.util
{
    public interface Iterator { bool hasNext(); object next(); }
    public interface Collection { Iterator iterator(); int size(); }
    public interface List : Collection { }
    public interface Set : Collection { }
    public interface Comparator { int compare(object first, object second); bool equals(object other); }

    public interface Map
    {
        object get(object key);
        object put(object key, object value);
        Set entrySet();

        public interface Entry { object getKey(); object getValue(); }
    }

    internal sealed class ListIterator : Iterator
    {
        private readonly IList<object> items; private int pos;
        public ListIterator(IList<object> items) { this.items = items; }
        public bool hasNext() { return pos < items.Count; }
        public object next() { if (pos >= items.Count) throw new InvalidOperationException("NoSuchElementException"); return items[pos++]; }
    }

    internal sealed class EntrySet : Set
    {
        private readonly List<object> entries;
        public EntrySet(List<object> entries) { this.entries = entries; }
        public Iterator iterator() { return new ListIterator(entries); }
        public int size() { return entries.Count; }
    }

    public class HashMap : global::java.lang.Object, Map
    {
        private sealed class Node : Map.Entry
        {
            public object Key, Value;
            public object getKey() { return Key; }
            public object getValue() { return Value; }
            public override string ToString() { return Key + "=" + Value; }
        }

        private static readonly object NullKey = new object();
        private readonly Dictionary<object, Node> map;

        public HashMap() { map = new Dictionary<object, Node>(); }
        public HashMap(int initialCapacity) { map = new Dictionary<object, Node>(initialCapacity); }

        public object get(object key) { return map.TryGetValue(key ?? NullKey, out var n) ? n.Value : null; }

        public object put(object key, object value)
        {
            if (map.TryGetValue(key ?? NullKey, out var n)) { var old = n.Value; n.Value = value; return old; }
            map[key ?? NullKey] = new Node { Key = key, Value = value };
            return null;
        }

        /// <summary>
        /// The set is a list of the entries copied at this call, not Java's live view: entries put
        /// later don't show in it, though a new value for an existing key does, because the Node
        /// objects are shared.
        /// </summary>
        public Set entrySet() { return new EntrySet(map.Values.Cast<object>().ToList()); }
        public int size() { return map.Count; }
        internal IEnumerable<KeyValuePair<object, object>> Pairs() { return map.Values.Select(n => new KeyValuePair<object, object>(n.Key, n.Value)); }
        public override string ToString() { return "{" + string.Join(", ", map.Values) + "}"; }
    }

    public class ArrayList : global::java.lang.Object, List
    {
        internal List<object> items;
        public ArrayList(Collection c)
        {
            items = new List<object>(c.size());
            for (var it = c.iterator(); it.hasNext();) items.Add(it.next());
        }
        public int size() { return items.Count; }
        public Iterator iterator() { return new ListIterator(items); }
    }

    public static class Collections
    {
        // stable, as Java's merge sort
        public static void sort(List list, Comparator c)
        {
            // Only an ArrayList is accepted; any other List throws InvalidCastException, where
            // Java sorts every List.
            var al = (ArrayList)list;
            al.items = al.items.OrderBy(x => x, Comparer<object>.Create(c.compare)).ToList();
        }
    }

    public class Random
    {
        private readonly System.Random rnd = new System.Random();
        /// <summary>
        /// A bound of 0 returns 0 here, where Java throws IllegalArgumentException for any bound
        /// that is not positive.
        /// </summary>
        public int nextInt(int bound) { return rnd.Next(bound); }
    }

    public class StringTokenizer
    {
        private readonly string[] tokens; private int pos;
        public StringTokenizer(string str, string delim) { tokens = str.Split(delim.ToCharArray(), StringSplitOptions.RemoveEmptyEntries); }
        public bool hasMoreTokens() { return pos < tokens.Length; }
        public string nextToken() { if (pos >= tokens.Length) throw new InvalidOperationException("NoSuchElementException"); return tokens[pos++]; }
    }

    public class Date
    {
        internal readonly DateTime Value; // local time
        internal Date(DateTime value) { Value = value; }
        public long getTime() { return (long)(Value.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds; }
    }

    // Gregorian, lenient, in local time, with Java's field numbers and week rules (minimal days in first week: 1)
    public class Calendar
    {
        public const int MONTH = 2, WEEK_OF_YEAR = 3, DATE = 5, DAY_OF_WEEK = 7;
        private DateTime time;
        /// <summary>
        /// Java takes the first day of the week from the default locale; here it starts as Sunday
        /// (1) in every locale.
        /// </summary>
        private int firstDayOfWeek = 1;

        private Calendar(DateTime time) { this.time = time; }
        public static Calendar getInstance() { return new Calendar(DateTime.Now); }
        public Date getTime() { return new Date(time); }
        public void setTime(Date date) { time = date.Value; }
        public void setFirstDayOfWeek(int value) { firstDayOfWeek = value; }
        public object clone() { return MemberwiseClone(); }
        public int getActualMinimum(int field) { return Field(field, true); }
        public int getActualMaximum(int field) { return Field(field, false); }

        private static int Field(int field, bool min)
        {
            if (field == DAY_OF_WEEK) return min ? 1 : 7;
            throw new NotSupportedException("field " + field);
        }

        private static int Dow(DateTime d) { return (int)d.DayOfWeek + 1; }
        private DateTime WeekStart(DateTime d) { return d.Date.AddDays(-((Dow(d) - firstDayOfWeek + 7) % 7)); }

        public int get(int field)
        {
            switch (field)
            {
                case MONTH: return time.Month - 1;
                case DATE: return time.Day;
                case DAY_OF_WEEK: return Dow(time);
                case WEEK_OF_YEAR:
                    var start = WeekStart(time);
                    if (start.AddDays(6) >= new DateTime(time.Year + 1, 1, 1)) return 1;
                    return (int)((start - WeekStart(new DateTime(time.Year, 1, 1))).TotalDays / 7) + 1;
                default: throw new NotSupportedException("field " + field);
            }
        }

        public void set(int field, int value)
        {
            var tod = time.TimeOfDay;
            switch (field)
            {
                case DATE: time = new DateTime(time.Year, time.Month, 1).AddDays(value - 1) + tod; break;
                case MONTH: time = new DateTime(time.Year, 1, 1).AddMonths(value).AddDays(time.Day - 1) + tod; break;
                default: throw new NotSupportedException("field " + field);
            }
        }

        public void add(int field, int amount)
        {
            if (field != DATE) throw new NotSupportedException("field " + field);
            time = time.AddDays(amount);
        }

        public void roll(int field, int amount)
        {
            if (field != DATE) throw new NotSupportedException("field " + field);
            int days = DateTime.DaysInMonth(time.Year, time.Month);
            int day = ((time.Day - 1 + amount) % days + days) % days + 1;
            time = new DateTime(time.Year, time.Month, day) + time.TimeOfDay;
        }
    }
}

namespace java.text
{
    public abstract class DateFormat
    {
        public abstract string format(global::java.util.Date date);
        public abstract global::java.util.Date parse(string source);
    }

    public class SimpleDateFormat : DateFormat
    {
        private readonly string pattern;
        /// <summary>
        /// Only letters both formats share, such as y, M, d, H, h, m and s, keep their meaning.
        /// Java's "a" or "E" are not .NET specifiers, and an "S" inside quoted text is changed too.
        /// </summary>
        public SimpleDateFormat(string pattern) { this.pattern = pattern.Replace("S", "f"); }
        public override string format(global::java.util.Date date) { return date.Value.ToString(pattern, CultureInfo.InvariantCulture); }
        public override global::java.util.Date parse(string source)
        {
            return new global::java.util.Date(DateTime.ParseExact(source, pattern, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal));
        }
    }

    public class DecimalFormat
    {
        private readonly string pattern;
        public DecimalFormat(string pattern) { this.pattern = pattern; }
        /// <summary>
        /// Java rounds half-even with the default locale's symbols; .NET formats 0.25 with "0.0" as
        /// "0.3" where Java gives "0.2", and here the symbols are always invariant.
        /// </summary>
        public string format(double value) { return value.ToString(pattern, CultureInfo.InvariantCulture); }
    }
}

namespace java.math
{
    public class BigInteger
    {
        internal readonly Org.BouncyCastle.Math.BigInteger Value;
        public BigInteger(string value, int radix) { Value = new Org.BouncyCastle.Math.BigInteger(value, radix); }
    }
}
