/*
 * Splits a sequence lazily into fixed-size lists, and moves a date back to midnight on the first
 * day of its week.
 */
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server
{
    public static class ExtensionMethods    {
        public static IEnumerable<IEnumerable<T>> Split<T>(this IEnumerable<T> fullBatch, int chunkSize)
        {
            int totrecord = 0;
            var chunk = new List<T>(chunkSize);
            
            foreach (var item in fullBatch)
            {
                // The count is tested before adding, so 7 items in chunks of 3 give 3, 3, 1, and
                // empty input yields one empty chunk.
                if (totrecord++ == chunkSize)
                {                
                    yield return chunk;
                    chunk = new List<T>(chunkSize);
                    totrecord = 1;
                }           
                chunk.Add(item);
            }
            yield return chunk;
        }

        public static DateTime StartOfWeek(this DateTime dt, DayOfWeek startOfWeek)
        {
            // Adding 7 keeps the result non-negative: Sunday with a Monday start gives (7 - 1) % 7
            // = 6 days back.
            int diff = (7 + (dt.DayOfWeek - startOfWeek)) % 7;
            return dt.AddDays(-1 * diff).Date;
        }

    }
}
