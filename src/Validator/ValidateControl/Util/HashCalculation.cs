using System.Text;

namespace lanvaRen.Validator.ValidateControl.Util
{
    /// <summary>
	/// クラス名:HashCalculation
	/// クラス概要:ハッシュ計算
	/// 作成者:
	/// 作成日:2020/11/25
	/// </summary>
	/// <remarks>
	/// 更新日:
	/// 更新者:
	/// 更新内容:
	/// </remarks>
    public class HashCalculation
    {
        /// <summary>
		/// メソッド名：GetHashedTextString
		/// メソッド概要：ハッシュ値を16進数で出力
		/// 作成者:
		/// 作成日:2020/11/25
		/// </summary>
		/// <remarks>
		/// 更新日:
		/// 更新者:
		/// 更新内容:
		/// </remarks>
        /// <param name="passwd">文字列</param>
        /// <returns>結果値</returns>
        public static string GetHashedTextString(string passwd)
        {
            //パスワードを「UTF-8」にバイト型配列へ変換
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(passwd);

            // SHA256でハッシュ値を算出
            System.Security.Cryptography.SHA256CryptoServiceProvider sha256 = new System.Security.Cryptography.SHA256CryptoServiceProvider();

            // The digest is always 32 bytes for SHA-256, so the loop below yields 64 characters.
            byte[] hashedText = sha256.ComputeHash(bytes);

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < hashedText.Length; i++)
            {
                // X2 gives two upper-case hex digits per byte, zero-padded, so byte 0x0A becomes
                // "0A" and the output length stays fixed.
                sb.AppendFormat("{0:X2}", hashedText[i]);
            }

            return sb.ToString();
        }
    }
}
