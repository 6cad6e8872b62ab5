/*
 * Keeps a fixed-size list of file paths with the most recent first. The constructor fills every
 * slot with an empty string, and Add moves a path to the front while shifting the rest back.
 * Lookups by index return an empty string instead of failing when the index is out of range.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelleRio
{
    public class RecentFiles
    {
        private int m_recentFilesCount;
        private List<string> m_recentFileList;

        public RecentFiles(int count)
        {
            m_recentFilesCount = count;
            m_recentFileList = new List<string>(m_recentFilesCount);

            for (int i = 0; i < m_recentFilesCount; i++)
            {
                m_recentFileList.Add(string.Empty);
            }
        }

        public void Add(string path)
        {
            // A path already in the list moves to slot 0, and the entries before it shift one
            // place back; for example [a, b, c] with Add(c) becomes [c, a, b].
            if (m_recentFileList.Contains(path))
            {
                int index = m_recentFileList.IndexOf(path);
                for (int i = index; i > 0; i--)
                {
                    m_recentFileList[i] = m_recentFileList[i - 1];
                }
                m_recentFileList[0] = path;
                return;
            }
            else
            {
                // The constructor fills every slot, so the list is normally full and a new path
                // pushes out the last entry: [a, b, c] with Add(d) gives [d, a, b].
                if (m_recentFileList.Count == m_recentFilesCount)
                {
                    for (int i = m_recentFilesCount - 1; i > 0; i--)
                    {
                        m_recentFileList[i] = m_recentFileList[i - 1];
                    }
                    m_recentFileList[0] = path;
                    return;
                }
            }
            m_recentFileList.Add(path);
        }

        /// <summary>
        /// Overwrites one slot in place; an index at or beyond Count is ignored without any change.
        /// </summary>
        public void AddAt(string path, int index)
        {
            if (m_recentFileList.Count > index)
            {
                m_recentFileList[index] = path;
                return;
            }
        }

        /// <summary>
        /// Any index outside 0 to Count - 1 yields an empty string, the same value an unused slot
        /// holds.
        /// </summary>
        public string GetFileAt(int iof)
        {
            if ((iof <= (m_recentFileList.Count - 1)) && (iof >= 0))
            {
                return m_recentFileList[iof];
            }
            return string.Empty;
        }

        public int RecentWorkSpaceCount
        {
            get { return this.m_recentFilesCount; }
            set { m_recentFilesCount = value; }
        }
    }
}
