/*
 * Accumulates counts and sizes of file system elements, split into existing and deleted, both
 * overall and per extension, and tracks the largest per-extension count and size seen.
 * AddExtension updates all of these under a lock on the per-extension list. GetStatistic copies
 * that list under the same lock.
 */
using System;
using System.Collections.Generic;

namespace DataRecovery.Classes
{
    public class Statistic
    {
        /// <summary>
        /// Largest running per-extension count or size reached so far, kept separately for existing
        /// and deleted elements; these values only grow.
        /// </summary>
        public int maxExistsCount = 0;
        public long maxExistsSize = 0;
        public int maxDeletedCount = 0;
        public long maxDeletedSize = 0;

        public class StatisticExt
        {
            public string ext = "";
            public int countExists = 0;
            public int countDeleted = 0;
            public long sizeExists = 0;
            public long sizeDeleted = 0;
        }
        /// <summary>
        /// Keyed by the exact extension string, so extensions differing only in case get separate
        /// entries; a null extension makes ContainsKey throw after the totals were already
        /// incremented.
        /// </summary>
        public SortedList<string, StatisticExt> statisticDiction;

        /// <summary>
        /// Totals over every element passed to AddExtension, whatever its extension.
        /// </summary>
        public int totalExistsCount = 0;
        public long totalExistsSize = 0;
        public int totalDeletedCount = 0;
        public long totalDeletedSize = 0;

        public Statistic()
        {
            statisticDiction = new SortedList<string, StatisticExt>();
        }
        /// <summary>
        /// Returns a new list sorted by extension that holds the same StatisticExt objects, so
        /// later AddExtension calls still change their counters.
        /// </summary>
        public List<StatisticExt> GetStatistic()
        {
            List<StatisticExt> list = new List<StatisticExt>();
            lock (statisticDiction)
            {
                list = new List<StatisticExt>(statisticDiction.Values);
            }
            list.Sort(delegate(StatisticExt a, StatisticExt b) { return a.ext.CompareTo(b.ext); });
            return list;
        }
        /// <summary>
        /// Example: a first deleted "txt" element of size 100 creates an entry with countDeleted 1
        /// and sizeDeleted 100; a second of size 50 raises them to 2 and 150, lifting
        /// maxDeletedCount and maxDeletedSize to at least those values.
        /// </summary>
        public void AddExtension(FileSystemElement fi)
        {
            // Under the same lock as GetStatistic, so a copy never sees a half-made entry.
            lock (statisticDiction)
            {
                string ext = fi.Extension;

                if (fi.IsDeleted)
                {
                    totalDeletedCount++;
                    totalDeletedSize += fi.Size;
                }
                else
                {
                    totalExistsCount++;
                    totalExistsSize += fi.Size;
                }

                if (statisticDiction.ContainsKey(ext))
                {
                    if (fi.IsDeleted)
                    {
                        statisticDiction[ext].countDeleted++;
                        statisticDiction[ext].sizeDeleted += fi.Size;
                        if (maxDeletedCount < statisticDiction[ext].countDeleted)
                            maxDeletedCount = statisticDiction[ext].countDeleted;
                        if (maxDeletedSize < statisticDiction[ext].sizeDeleted)
                            maxDeletedSize = statisticDiction[ext].sizeDeleted;
                    }
                    else
                    {
                        statisticDiction[ext].countExists++;
                        statisticDiction[ext].sizeExists += fi.Size;
                        if (maxExistsCount < statisticDiction[ext].countExists)
                            maxExistsCount = statisticDiction[ext].countExists;
                        if (maxExistsSize < statisticDiction[ext].sizeExists)
                            maxExistsSize = statisticDiction[ext].sizeExists;
                    }
                }
                else
                {
                    // A new extension starts its row at count 1 with this element's size and still
                    // goes through the maximum checks, so the first element of either kind sets a
                    // nonzero count maximum.
                    StatisticExt se = new StatisticExt();
                    se.ext = ext;
                    if (fi.IsDeleted)
                    {
                        se.countDeleted = 1;
                        se.sizeDeleted = fi.Size;
                        if (maxDeletedCount < se.countDeleted)
                            maxDeletedCount = se.countDeleted;
                        if (maxDeletedSize < se.sizeDeleted)
                            maxDeletedSize = se.sizeDeleted;
                    }
                    else
                    {
                        se.countExists = 1;
                        se.sizeExists = fi.Size;
                        if (maxExistsCount < se.countExists)
                            maxExistsCount = se.countExists;
                        if (maxExistsSize < se.sizeExists)
                            maxExistsSize = se.sizeExists;
                    }
                    statisticDiction.Add(ext, se);

                }
            }
        }
    }
}
