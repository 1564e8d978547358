/*
 * Statistics helpers: Median copies the values and runs quickselect, where Partition places one
 * pivot at its sorted index and NthOrderStatistic keeps only the side holding the wanted index
 * until they meet. Average divides sum by count; ToMilliseconds multiplies by 1000.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PingTestAndroid.Utils
{
    public static class AlgorithmExtensions
    {
        public static float Median(this IEnumerable<float> sequence)
        {
            var list = sequence.ToList();
            // Even counts take the lower middle: 4 values give (4-1)/2 = 1, the second smallest,
            // not the mean of the two middles.
            int mid = (list.Count - 1) / 2;
            return list.NthOrderStatistic(mid);
        }

        static int Partition<T>(this IList<T> list, int start, int end, Random rnd = null)
            where T : IComparable<T>
        {
            if (rnd != null)
                list.Swap(end, rnd.Next(start, end));

            var pivot = list[end];
            int lastLow = start - 1;
            // Values not above the pivot are swapped to just after lastLow, and placing the pivot
            // right after them makes lastLow its sorted index.
            for (int i = start; i < end; i++)
            {
                if (list[i].CompareTo(pivot) <= 0)
                    list.Swap(i, ++lastLow);
            }
            list.Swap(end, ++lastLow);
            return lastLow;
        }


        public static T NthOrderStatistic<T>(this IList<T> list, int n, Random rnd = null)
            where T : IComparable<T>
        {
            return NthOrderStatistic(list, n, 0, list.Count - 1, rnd);
        }

        static T NthOrderStatistic<T>(this IList<T> list, int n, int start, int end, Random rnd)
            where T : IComparable<T>
        {
            while (true)
            {
                var pivotIndex = list.Partition(start, end, rnd);
                if (pivotIndex == n)
                    return list[pivotIndex];

                if (n < pivotIndex)
                    end = pivotIndex - 1;
                else
                    start = pivotIndex + 1;
            }
        }

        public static void Swap<T>(this IList<T> list, int i, int j)
        {
            if (i == j) //This check is not required but Partition function may make many calls so its for perf reason
                return;
            var temp = list[i];
            list[i] = list[j];
            list[j] = temp;
        }

        public static float Average(this IEnumerable<float> sequence)
        {
            // An empty sequence gives 0f/0, which is NaN.
            return sequence.Sum() / sequence.Count();
        }

        public static int ToMilliseconds(this int seconds)
        {
            return seconds * 1000;
        }
    }
}
