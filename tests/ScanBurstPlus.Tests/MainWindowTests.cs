using System.Windows.Forms;
using Xunit;

namespace ScanBurstPlus.Tests
{
	public class MainWindowTests
	{
		static void Type(Form f, string box, string text)
		{
			Ui.Get<TextBox>(f, box).Text = text;
		}

		[Fact]
		public void AdministratorModeNeedsThePassword()
		{
			Ui.FreshProgramFolder();
			var main = new frmScanBurstPlus();
			Ui.Run(() =>
			{
				main.Show();
				Ui.Click(main, "cmdAdminMode");
			}, f => { Type(f, "txtPassword", "wrong"); Ui.Click(f, "cmdOK"); Type(f, "txtPassword", "pass"); Ui.Click(f, "cmdOK"); });
			Assert.True(clsAppSettings.AdministratorMode);
			Assert.StartsWith("Password is incorrect", Ui.Messages[0]);
			Assert.Equal("Administrator mode enabled.", Ui.Messages[1]);
			main.Dispose();
		}
	}
}
