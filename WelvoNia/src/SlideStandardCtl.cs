/*
 * Settings panel with no options: Initialize ignores its list and does nothing, and OK and Remove
 * always succeed.
 */
using System.Windows.Forms;

using JaldaDex;


namespace WelvoNia
{
	public partial class SlideStandardCtl : UserControl
	{
		public SlideStandardCtl()
		{
			InitializeComponent();
		}

		public void Initialize(string[] demoList)
		{
			
		}

		public bool OK()
		{
			return true;
		}

		public bool Remove()
		{
			return true;
		}
	}
}
