using System;
using System.Windows.Forms;

namespace SybeLix.Security
{
	/// <summary>
	/// The trial and registration. The trial starts at first use and lasts Constants.TrialLength
	/// days; its start is kept in Settings with a check value made with Constants.EncryptionKey,
	/// so that an altered start counts as an ended trial. A registration is a name and a code
	/// kept in Settings, valid when the code is the name encrypted with that key.
	/// </summary>
	public class TrialSecurity
	{
		/// <summary>
		/// How many client operations pass between two reminders of the trial.
		/// </summary>
		public const int NagInterval = 25;

		private Settings m_Settings;
		private int m_iNagCount = 0;

		public TrialSecurity(Settings s)
		{
			m_Settings = s;
		}

		private static string Encrypt(string strText)
		{
			return new BlowFish(Constants.EncryptionKey).encrypt(strText);
		}

		public bool ValidRegistration()
		{
			string strName = m_Settings["RegistrationName"];
			return strName != "" && m_Settings["RegistrationCode"] == Encrypt(strName);
		}

		/// <summary>
		/// The days left of the trial, or -1 once it has run out.
		/// </summary>
		public int TrialExpiration()
		{
			string strStart = m_Settings["TrialStart"];
			if(strStart == "")
			{
				strStart = DateTime.Today.ToString("yyyyMMdd");
				m_Settings["TrialStart"] = strStart;
				m_Settings["TrialCheck"] = Encrypt("TrialStart" + strStart);
			}
			if(m_Settings["TrialCheck"] != Encrypt("TrialStart" + strStart))
				return -1;

			int iDaysLeft = Constants.TrialLength - (DateTime.Today - DateTime.ParseExact(strStart, "yyyyMMdd", null)).Days;
			return iDaysLeft < 0 ? -1 : iDaysLeft;
		}

		/// <summary>
		/// Counts a client operation; while unregistered, every NagInterval-th one reminds the
		/// user of the trial.
		/// </summary>
		public void IncrementNag()
		{
			if(ValidRegistration())
				return;

			m_iNagCount++;
			if(m_iNagCount % NagInterval != 0)
				return;

			int iDaysLeft = TrialExpiration();
			if(iDaysLeft == -1)
				MessageBox.Show("Your " + Constants.TrialLength + "-day trial period has expired.  Please register SYMENIA.", "SYMENIA Client");
			else
				MessageBox.Show("This copy of SYMENIA is not registered.  " + iDaysLeft + " days of the " + Constants.TrialLength + "-day trial are left.", "SYMENIA Client");
		}
	}
}
