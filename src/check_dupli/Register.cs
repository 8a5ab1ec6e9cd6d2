// Stand-in for the registration check, whose code is not in these sources: SetReg refuses every
// code that frmRegister hands it, makes no key and stores nothing.
namespace check_dupli
{
	public class Register
	{
		/// <summary>
		/// Registry scope that every form forwards to: true is the current user, false all users.
		/// </summary>
		public static bool b_local = true;

		/// <summary>
		/// The five lines of the pasted registration code.
		/// </summary>
		public static string[] ArrayReg;

		/// <summary>
		/// Key of the error_reg table that tells why SetReg failed; s_param replaces its "%1".
		/// </summary>
		public static string s_Error = "";
		public static string s_param = "";

		public static bool SetReg()
		{
			s_Error = "011";
			s_param = "";
			return false;
		}
	}
}
