/*
 * Groups the category records of one change order number and phase, and orders such groups by
 * number and then by phase through IComparable, so an array or ArrayList of them can be sorted.
 */
using System;
using System.Collections;

namespace Sage.Applications.SDataIntegration
{
	/// <summary>
	/// The category records of one change order number and phase. Sorts by number, then by phase.
	/// </summary>
	internal class ChangeOrderRecord : IComparable
	{
		public string m_strChangeOrderNumber;
		public string m_strChangeOrderDescription;
		public string m_strChangeOrderPhase;
		public ArrayList m_alCategoryRecords = new ArrayList();

		public ChangeOrderRecord(string strChangeOrderNumber, string strChangeOrderDescription, string strChangeOrderPhase)
		{
			m_strChangeOrderNumber = strChangeOrderNumber;
			m_strChangeOrderDescription = strChangeOrderDescription;
			m_strChangeOrderPhase = strChangeOrderPhase;
		}

		public void AddCategoryRecord(CategoryRecord crCategory)
		{
			m_alCategoryRecords.Add(crCategory);
		}

		public int CompareTo(object oSource)
		{
			ChangeOrderRecord corSource = (ChangeOrderRecord)oSource;
			// Phase decides only when the numbers are equal: number "7" with phase "B" sorts after
			// "7" with phase "A", and any "7" sorts by number against "8". A null number or phase
			// on the left-hand record throws.
			if (m_strChangeOrderNumber == corSource.m_strChangeOrderNumber) return m_strChangeOrderPhase.CompareTo(corSource.m_strChangeOrderPhase);
			return m_strChangeOrderNumber.CompareTo(corSource.m_strChangeOrderNumber);
		}
	}
}
