/*
 * Checks every element of a DICOM data list for value-representation and value-multiplicity rules
 * and attaches Japanese error or warning messages to the offending elements. CheckStart walks the
 * list held by the ToDicom object, skips elements without data, and sends each one to a checker
 * chosen by its VR string. Text values are split on backslashes with splitBB, and binary values
 * are cut into fixed-size chunks with splitBB_bin. Each checker ends by comparing the number of
 * values with the element's VM through VM_Check. The element at group 0008, element 0005 fills the
 * shared esc_sq list, which check_sq then uses to judge every ESC byte in later text elements.
 * SetErrorString stores each message on the element and sets errorflag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace CreateDicom
{
    /// <summary>
    /// Checks the elements held by one ToDicom instance; create it, call CheckStart, then read
    /// errorflag and each element's es and ws lists.
    /// </summary>
    class Check_vmvr
    {
		/// <summary>
		/// Control bytes looked up in data: line feed, form feed, carriage return, escape and
		/// delete.
		/// </summary>
		const byte cLF = 10;
		const byte cFF = 12;
		const byte cCR = 13;
		const byte cESC = 27;
		const byte cDEL = 127;
        /// <summary>
        /// Backslash, the separator between multiple values in text data; splitBB splits on it.
        /// </summary>
        const byte BSH = 92;

		/// <summary>
		/// The element list taken from td in the constructor; every checker indexes into it.
		/// </summary>
		List<DicomData> dd;
		ToDicom td;
		/// <summary>
		/// Byte sequences allowed after an ESC byte, built by SetSPS from the character-set
		/// element. It starts empty, so until that element has been processed, check_sq rejects any
		/// ESC byte.
		/// </summary>
		List<byte[]> esc_sq = new List<byte[]>();

		/// <summary>
		/// Set by SetErrorString for every message, warnings included; only the constructor sets it
		/// back to false.
		/// </summary>
		public bool errorflag;

        /// <summary>
        /// When flag is true, the es and ws lists of every element are emptied and set to null, so
        /// a new run does not keep messages from an earlier one. A null dcm list leaves the object
        /// inert, and CheckStart then returns at once.
        /// </summary>
        public Check_vmvr( ToDicom tod , bool flag)
        {
			td = tod;
			dd = td.dcm ;
			errorflag = false;
            if (dd == null) return;
            if ( flag)
            {
                for (int i = 0; i < dd.Count; i++)
                {
                    if (dd[i].es != null) dd[i].es.Clear();
                    if (dd[i].ws != null) dd[i].ws.Clear();
                    dd[i].es = null; dd[i].ws = null;
                }
            }
         }

		/// <summary>
		/// チェック開始
		/// </summary>
		public void CheckStart()
		{
            // Elements are checked in list order. Text elements that come before 0008,0005 are
            // therefore judged against whatever esc_sq holds at that moment.
            if (dd == null) return;
            for (int i = 0; i < dd.Count; i++)
			{
				//要素にデータが存在するかどうか
				if (dd[i].Data != null && dd[i].Data.Length != 0)
				{
					//要素の長さチェック
					if (dd[i].Length % 2 == 1)
					{
						// Odd length is reported for every VR. Binary checkers such as CheckSS may
						// add their own size message for the same element.
						SetErrorString(dd[i] , ErrorN.none_even) ;
					}
					//各VRに応じてのチェック
					switch (dd[i].Vr)
					{
						// A VR string with no case here, including the combined "OB or OW" forms,
						// gets no check beyond the odd-length one.
						case "AE":
							CheckAE(i);
							break;
						case "AS":
							CheckAS(i);
							break;
						case "AT":
							CheckAT(i);
							break;
						case "CS":
							CheckCS(i);
							break;
						case "DA":
							CheckDA(i);
							break;
						case "DS":
							CheckDS(i);
							break;
						case "DT":
							CheckDT(i);
							break;
						case "OF":		//なにもチェックしない
						case "SL":		//なにもチェックしない
						case "UL":
							break;
						case "SS":
							CheckSS(i);
							break;
						case "FL":
							CheckFL(i);
							break;
						case "FD":
							CheckFD(i);
							break;
						case "IS":
							CheckIS(i);
							break;
						case "TM":
							CheckTM(i);
							break;
						case "UI":
							CheckUI(i);
							break;
						case "LO":
							CheckLO(i);
							break;
						case "LT":
							CheckLT(i);
							break;
						case "PN":
							CheckPN(i);
							break;
						case "SH":
							CheckSH(i);
							break;
						case "ST":
							CheckST(i);
							break;
						case "UT":
							CheckUT(i);
							break;
						// US has the same 2-byte size rule as SS, so it shares CheckSS.
						case "US":
							CheckSS(i);
							break;

						//対象に含まれているのに対応しないVRなど
						case "OW":
						case "UN":
						case "SQ":
						case "--":
						case "OB or OW":
						case "OW or OB":
						case "US or SS or OW":
						case "OB":
							break;
						//対応していないVRが来たら...　なにもしない

					}

					//------特殊処理(2007追加分)--------
					if ((dd[i].Group == 0x8) && (dd[i].Element == 0x5) && (dd[i].Length > 0))
					{//requires Specific Character Set
						//データを見て、使ってる文字コードセットをリストにして格納する
						//これの結果を使って、ESC判定をおこなう
						SetSPS(i);
					}
					//--特殊処理--終わり--

				}
			}
		}

		/// <summary>
		/// SPS専用 ESCシークエンス作成
		/// これで、esc_sqリストのなかにesc_sqが生成される
		/// </summary>
		/// <param name="index"></param>
		private void SetSPS(int index)
		{
			// Any message already stored on the character-set element stops esc_sq from being
			// rebuilt.
			if ((dd[index].es != null) || (dd[index].ws != null)) return ;
			esc_sq.Clear();
			// Each backslash-separated term is trimmed of spaces and mapped to its escape bytes.
			// Terms with no mapping add nothing to esc_sq.
			List<byte[]> bbs = splitBB(dd[index].Data, 32);
			for (int i = 0; i < bbs.Count; i++)
			{
				string s = "";
				for (int j = 0; j < bbs[i].Length; j++)
				{
					s += (char)bbs[i][j];
				}
				s = s.Trim(new char[] { ' ' });
				byte[] esc = SerchESC(s);
				if (esc != null) esc_sq.Add(esc);
			}
		}

		/// <summary>
		/// Maps a character-set term to the 2 or 3 bytes that follow ESC in data using that set. An
		/// empty term shares its bytes with "ISO 2022 IR 6", and any term not listed returns null.
		/// </summary>
		private byte[] SerchESC(string s)
		{
			byte[] esc = null;
			 switch (s)
			{
				case "":
				case "ISO 2022 IR 6":
					esc = new byte[] { 0x28, 0x42 };
					break;
				case "ISO 2022 IR 100":
					esc = new byte[] { 0x2D, 0x41 };
					break;
				case "ISO 2022 IR 101":
					esc = new byte[] { 0x2D, 0x42 };
					break;
				case "ISO 2022 IR 109":
					esc = new byte[] { 0x2D, 0x43 };
					break;
				case "ISO 2022 IR 110":
					esc = new byte[] { 0x2D, 0x44 };
					break;
				case "ISO 2022 IR 144":
					esc = new byte[] { 0x2D, 0x4C };
					break;
				case "ISO 2022 IR 127":
					esc = new byte[] { 0x2D, 0x47 };
					break;
				case "ISO 2022 IR 126":
					esc = new byte[] { 0x2D, 0x46 };
					break;
				case "ISO 2022 IR 138":
					esc = new byte[] { 0x2D, 0x48 };
					break;
				case "ISO 2022 IR 148":
					esc = new byte[] { 0x2D, 0x4D };
					break;
				case "ISO 2022 IR 13":
					esc = new byte[] { 0x29, 0x49 };
					break;
				case "ISO 2022 IR 166":
					esc = new byte[] { 0x2D, 0x54 };
					break;
				case "ISO 2022 IR 87":
					esc = new byte[] { 0x24, 0x42 };
					break;
				case "ISO 2022 IR 159":
					esc = new byte[] { 0x24, 0x28, 0x44 };
					break;
				case "ISO 2022 IR 149":
					esc = new byte[] { 0x24, 0x29, 0x43 };
					break;
			}
			return esc;
		}

		/// <summary>
		/// AEのチェック
		/// </summary>
		/// <param name="index"></param>
		private void CheckAE(int index)
		{
			// Splitting uses space as bd, so one trailing padding space is removed from the last
			// value only.
			int i = 0;
			List<byte[]> tbb = splitBB(dd[index].Data, 32);

			//制御文字のチェック
			for (i = 0; i < dd[index].Length; i++)
			{
				// Scans Length bytes of Data, so Length must not exceed Data.Length. Each bad byte
				// adds its own message, so one element can collect several.
				byte tb = dd[index].Data[i];
				if ((tb < 32) || (tb >= 127))
				{
					switch (tb)
					{
						case cLF:
							SetErrorString(dd[index], ErrorN.ContLF);
							break;
						case cFF:
							SetErrorString(dd[index], ErrorN.ContFF);
							break;
						case cCR:
							SetErrorString(dd[index], ErrorN.ContCR);
							break ;
						case cESC:
							SetErrorString(dd[index], ErrorN.ContESC);
							break;
						case cDEL:
							SetErrorString(dd[index], ErrorN.ContDEL);
							break;
						default:
							SetErrorString(dd[index], ErrorN.control);
							break;
					}
				}
			}

			//空白文字のみ
			for (i = 0; i < tbb.Count; i++)
			{
				// A value counts as all spaces when cnt reaches its length without meeting a
				// non-space byte. An empty value counts too, because the loop ends at once. Only
				// the first such value is reported.
				int cnt = 0;
				for (cnt = 0; cnt < tbb[i].Length; cnt++)
				{
					if (tbb[i][cnt] != 32) break;
				}
				if (cnt == tbb[i].Length)
				{
					SetErrorString(dd[index], ErrorN.allspace);
					break;
				}
			}

			//ＡＥは１６文字以内
			for (i = 0; i < tbb.Count; i++)
			{
				if (tbb[i].Length > 16) SetErrorString(dd[index], ErrorN.Max16);
			}

			//VM
			if (VM_Check(dd[index].Vm, tbb.Count) == false) SetErrorString(dd[index], ErrorN.VM_Error);
		}

		/// <summary>
		/// ASのチェック
		/// </summary>
		/// <param name="index"></param>
		private void CheckAS(int index)
		{
			// Every value must be exactly 4 bytes, for example "045Y": three digits and one of D,
			// W, M or Y.
			List<byte[]> tbb = splitBB(dd[index].Data, 32);

			//バイト数
			for (int i = 0; i < tbb.Count; i++)
			{
				if (tbb[i].Length != 4) SetErrorString(dd[index], ErrorN.Fix4) ;
			}

			//フォーマット
			for (int i = 0; i < tbb.Count; i++)
			{
				string s = "";
				for (int j = 0; j < 4 && j < tbb[i].Length; j++)
				{
					s += (char)tbb[i][j];
				}
				// The regex is not anchored, but s holds at most 4 characters, so a match needs
				// the whole 4-character pattern. "45Y" fails both this check and the size check.
				Regex re = new Regex(@"[0-9]{3}[DWMY]");
				if (re.IsMatch(s) == false) SetErrorString(dd[index], ErrorN.AS_Format) ;
			}

			//VM
			if (VM_Check(dd[index].Vm, tbb.Count) == false) SetErrorString(dd[index], ErrorN.VM_Error);

		}

		/// <summary>
		/// ATのチェック
		/// </summary>
		/// <param name="index"></param>
		private void CheckAT(int index)
		{
			// Binary chunks of 4 bytes; the number of chunks is the value count passed to
			// VM_Check.
			List<byte[]> tbb = splitBB_bin(dd[index].Data, 4);

			//バイト数
			for (int i = 0; i < tbb.Count; i++)
			{
				if (tbb[i].Length != 4) SetErrorString(dd[index], ErrorN.Fix4);
			}

			//VM
			if (VM_Check(dd[index].Vm, tbb.Count) == false) SetErrorString(dd[index], ErrorN.VM_Error);

		}

		/// <summary>
		/// CSのチェック
		/// </summary>
		/// <param name="index"></param>
		private void CheckCS(int index)
		{
			// Up to 16 bytes per value, using only uppercase letters, digits, space and
			// underscore.
			List<byte[]> tbb = splitBB(dd[index].Data, 32);

			//最大１６文字
			for (int i = 0; i < tbb.Count; i++)
			{
				if (tbb[i].Length > 16) SetErrorString(dd[index], ErrorN.Max16);
			}

			//使用できる文字かどうか
			for (int i = 0; i < tbb.Count; i++)
			{
				string s = "";
				for (int j = 0; j < tbb[i].Length; j++)
				{
					s += (char)tbb[i][j];
				}
				// The repeat count equals the value's own length, so the whole value must match.
				// For "AB C_1" the pattern is [ A-Z0-9_]{6}. An empty value gives {0}, which
				// always matches.
				Regex re = new Regex(@"[ A-Z0-9_]{" + tbb[i].Length + "}");
				if (re.IsMatch(s) == false) SetErrorString(dd[index], ErrorN.CS_Format);
			}

			//VM
			if (VM_Check(dd[index].Vm, tbb.Count) == false) SetErrorString(dd[index], ErrorN.VM_Error);
		}

		/// <summary>
		/// Accepts a single date YYYYMMDD or a range form, after one trailing space is stripped.
		/// Range forms always add the query-only warning, even when they also record an error.
		/// </summary>
		private void CheckDA(int index)
		{
			List<byte[]> tbb = splitBB(dd[index].Data, 32);

			//フォーマットと日付妥当性チェック
			for (int i = 0; i < tbb.Count; i++)
			{
				string s = "";
				for (int j = 0; j < tbb[i].Length; j++)
				{
					s += (char)tbb[i][j];
				}
				if (s.Length > 0 && s[s.Length - 1] == ' ')  s = s.Substring(0, s.Length - 1);

				// An 8-digit value is rewritten as "YYYY/MM/DD" so DateTime.TryParse rejects days
				// that do not exist in that month.
				if (s.Length == 8)
				{
					string s2 = s.Substring(0, 4) + "/" + s.Substring(4, 2) + "/" + s.Substring(6, 2);
					DateTime dt;
					if (DateTime.TryParse(s2, out dt) == false ) SetErrorString(dd[index], ErrorN.DA_Format_Date);
				}
				else if (s.Length == 9)
				{//範囲指定
					// A 9-character value is an open range: a dash before or after an 8-digit
					// date. Only the date part is parsed.
					if ((s[0] == '-') || (s[8] == '-'))
					{
						string s2 = (s[0] == '-') ? s.Substring(1, 8) : s.Substring(0, 8);
						string s3 = s2.Substring(0, 4) + "/" + s2.Substring(4, 2) + "/" + s2.Substring(6, 2);
						DateTime dt;
						if (DateTime.TryParse(s3, out dt) == false) SetErrorString(dd[index], ErrorN.DA_Format_QY);
						SetErrorString(dd[index], ErrorN.DA_Format_QY_OK);
					}
					else
					{
						SetErrorString(dd[index], ErrorN.DA_Format_QY);
					}
				}
				else if (s.Length == 10)
				{//YYYY.MM.DD
					// The dotted YYYY.MM.DD form is recorded as the Fix8or10 warning, not as an
					// error.
					Regex re = new Regex(@"[0-9]{4}\.[0-9]{2}\.[0-9]{2}");
					if (re.IsMatch(s)) SetErrorString(dd[index], ErrorN.Fix8or10);
				}
				else if (s.Length == 17)
				{
					// A 17-character value must be two 8-digit dates joined by a dash at index 8.
					// The start must not be later than the end.
					if (s[8] == '-')
					{
						string s2 = s.Substring(0, 8);
						string s4 = s.Substring(9, 8);
						string s3 = s2.Substring(0, 4) + "/" + s2.Substring(4, 2) + "/" + s2.Substring(6, 2);
						string s5 = s4.Substring(0, 4) + "/" + s4.Substring(4, 2) + "/" + s4.Substring(6, 2);

						DateTime dt1, dt2;
						if (DateTime.TryParse(s3, out dt1) == false) SetErrorString(dd[index], ErrorN.DA_Format_QY);
						if (DateTime.TryParse(s5, out dt2) == false) SetErrorString(dd[index], ErrorN.DA_Format_QY);
						if (dt1 > dt2) SetErrorString(dd[index], ErrorN.DA_Format_QY);
						SetErrorString(dd[index], ErrorN.DA_Format_QY_OK);
					}
					else
					{
						SetErrorString(dd[index], ErrorN.DA_Format_QY);
					}
				}
				else
				{
					SetErrorString(dd[index], ErrorN.DA_Format_Date);

				}
			}

			//VM
			if (VM_Check(dd[index].Vm, tbb.Count) == false) SetErrorString(dd[index], ErrorN.VM_Error);
		}

		/// <summary>
		/// Each value may have at most 16 bytes. After trimming spaces it must be a signed decimal,
		/// optionally with an exponent.
		/// </summary>
		private void CheckDS(int index)
		{
			List<byte[]> tbb = splitBB(dd[index].Data, 32);

			//バイト数
			for (int i = 0; i < tbb.Count; i++)
			{
				if (tbb[i].Length > 16) SetErrorString(dd[index], ErrorN.Max16);
			}

			//使用できる文字配列で構成されているかどうか
			for (int i = 0; i < tbb.Count; i++)
			{
				string s = "";
				for (int j = 0; j < tbb[i].Length; j++)
				{
					s += (char)tbb[i][j];
				}
				s = s.Trim(new char[] { ' ' });
				// Sign, digits and decimal point are all optional here, so "+1.5" and "-.5" pass.
				// Only when this fails is the exponent form, such as "1.5E-3", tried.
				Regex re = new Regex(@"^[\+\-]?[0-9]*\.?[0-9]*$");
				if (re.IsMatch(s) == false)
				{
					re = new Regex(@"^[\+\-]?[0-9]*\.?[0-9]*[eE][\+\-]?[0-9]+$");	//2008/09/25規格追加「浮動小数点形式の追加」
					if (re.IsMatch(s) == false) SetErrorString(dd[index], ErrorN.DS_Format);
				}
			}

			//VM
			if (VM_Check(dd[index].Vm, tbb.Count) == false) SetErrorString(dd[index], ErrorN.VM_Error);
		}

		/// <summary>
		/// Each value is split into a start and an optional end of range. CheckDT_sub turns both
		/// into comparable numbers, so a start later than its end is reported.
		/// </summary>
		private void CheckDT(int index)
		{
			List<byte[]> tbb = splitBB(dd[index].Data, 32);

			//文字数とフォーマットと日付妥当性チェック
			for (int i = 0; i < tbb.Count; i++)
			{
				string s = "";
				for (int j = 0; j < tbb[i].Length; j++)
				{
					s += (char)tbb[i][j];
				}
				s = s.Trim(new char[] { ' ' });
				// dtRangeSplit decides which dashes are range separators and which are UTC offset
				// signs.
				string[] sTMrange = dtRangeSplit(s);

				decimal caTime;
				//前項目のチェック
				bool result = CheckDT_sub(sTMrange[0], out caTime, true);
				if (result == false) SetErrorString(dd[index], ErrorN.DT_Format);
				// Two parts mean a range. Padding the start with true and the end with false makes
				// a partial end such as a bare year cover its whole period.
				if (sTMrange.Length > 1)
				{//範囲指定
					SetErrorString(dd[index], ErrorN.DT_Format_QY_OK);
					//後項目のチェック
					decimal caTime2;
					result = CheckDT_sub(sTMrange[1], out caTime2, false);
					if (result == false) SetErrorString(dd[index], ErrorN.DT_Format);
					if (caTime > caTime2) SetErrorString(dd[index], ErrorN.DT_Format);
				}
			}

			//VM
			if (VM_Check(dd[index].Vm, tbb.Count) == false) SetErrorString(dd[index], ErrorN.VM_Error);
		}

		/// <summary>
		/// Used for both SS and US. Length must be a multiple of 2, and the value count is the
		/// number of 2-byte chunks, for example 6 bytes give 3 values.
		/// </summary>
		private void CheckSS(int index)
		{
			//バイト数チェック
			if ((dd[index].Length % 2) != 0) SetErrorString(dd[index], ErrorN.Fix2);
			List<byte[]> tbb = splitBB_bin(dd[index].Data, 2);

			//VM
			if (VM_Check(dd[index].Vm, tbb.Count) == false) SetErrorString(dd[index], ErrorN.VM_Error);
		}

		/// <summary>
		/// Length must be a multiple of 4. The value count is the number of 4-byte chunks, with a
		/// partial last chunk counted as one.
		/// </summary>
		private void CheckFL(int index)
		{
			//バイト数チェック
			if ((dd[index].Length % 4) != 0) SetErrorString(dd[index], ErrorN.Fix4);
			List<byte[]> tbb = splitBB_bin(dd[index].Data, 4);

			//VM
			if (VM_Check(dd[index].Vm, tbb.Count) == false) SetErrorString(dd[index], ErrorN.VM_Error);
		}

		/// <summary>
		/// Length must be a multiple of 8. The value count is the number of 8-byte chunks.
		/// </summary>
		private void CheckFD(int index)
		{
			//バイト数チェック
			if ((dd[index].Length % 8) != 0) SetErrorString(dd[index], ErrorN.Fix8);
			List<byte[]> tbb = splitBB_bin(dd[index].Data, 8);

			//VM
			if (VM_Check(dd[index].Vm, tbb.Count) == false) SetErrorString(dd[index], ErrorN.VM_Error);
		}

		/// <summary>
		/// Each value may have at most 12 bytes. After trimming it must be an optionally signed
		/// whole number within the 32-bit signed range.
		/// </summary>
		private void CheckIS(int index)
		{
			List<byte[]> tbb = splitBB(dd[index].Data, 32);

			//バイト数
			for (int i = 0; i < tbb.Count; i++)
			{
				if (tbb[i].Length > 12) SetErrorString(dd[index], ErrorN.Max12);
			}

			//使用できる文字配列で構成されているかどうか->有効数字範囲
			for (int i = 0; i < tbb.Count; i++)
			{
				string s = "";
				for (int j = 0; j < tbb[i].Length; j++)
				{
					s += (char)tbb[i][j];
				}
				s = s.Trim(new char[] { ' ' });
				Regex re = new Regex(@"^[\+\-]?[0-9]+$");
				if (re.IsMatch(s) == false)
				{
					SetErrorString(dd[index], ErrorN.IS_Format);
				}
				else
				{
					long ll;
					// long.TryParse takes digit strings longer than int allows, so "2147483648"
					// parses but goes over 2^31-1 and is reported as out of range. Strings too
					// long even for long fail TryParse and get the same message.
					if (!long.TryParse(s, out ll) || ll > Math.Pow(2, 31) - 1 || ll < Math.Pow (2 ,31)*(-1)) SetErrorString(dd[index], ErrorN.IS_Format_Range);
				}
			}

			//VM
			if (VM_Check(dd[index].Vm, tbb.Count) == false) SetErrorString(dd[index], ErrorN.VM_Error);

		}

		/// <summary>
		/// Checks each time value the same way CheckDT checks date-times. A dash splits start from
		/// end, and the range warning uses the DT warning code.
		/// </summary>
		private void CheckTM(int index)
		{
			List<byte[]> tbb = splitBB(dd[index].Data, 32);

			//フォーマットと時間妥当性チェック
			for (int i = 0; i < tbb.Count; i++)
			{
				string s = "";
				for (int j = 0; j < tbb[i].Length; j++)
				{
					s += (char)tbb[i][j];
				}
				s = s.Trim(new char[] { ' ' });
				// Splits on every dash, for example "0800-1730" gives ["0800", "1730"]. Only the
				// first two parts are examined.
				string[] sTMrange = tmRangeSplit(s);

				decimal caTime;
				//前項目のチェック
				bool result = CheckTM_sub(sTMrange[0], out caTime, true);
				if (result == false) SetErrorString(dd[index], ErrorN.TM_Format);
				if (sTMrange.Length > 1)
				{//範囲指定
					SetErrorString(dd[index], ErrorN.DT_Format_QY_OK);
					//後項目のチェック
					decimal caTime2;
					result = CheckTM_sub(sTMrange[1], out caTime2, false);
					if (result == false) SetErrorString(dd[index], ErrorN.TM_Format);
					if (caTime > caTime2) SetErrorString(dd[index], ErrorN.TM_Format);
				}
			}

			//VM
			if (VM_Check(dd[index].Vm, tbb.Count) == false) SetErrorString(dd[index], ErrorN.VM_Error);
		}

		/// <summary>
		/// UIDs are split on backslash with NUL as bd, so one trailing NUL pad is removed from the
		/// last value.
		/// </summary>
		private void CheckUI(int index)
		{
			List<byte[]> tbb = splitBB(dd[index].Data, 0);	//0x5cで分解だけど、最終バイト分割はしないのでこういう表現になる

			//バイト数フォーマット
			for (int i = 0; i < tbb.Count; i++)
			{
				if (tbb[i].Length > 64) SetErrorString(dd[index], ErrorN.Max64);
				// After that single pad byte is removed, a NUL at the next-to-last position means
				// extra NUL bytes remain.
				if(tbb[i].Length > 1 && tbb[i][tbb[i].Length-2]==0) SetErrorString(dd[index], ErrorN.UI_Format_0);
			}

			//使用できる文字配列で構成されているかどうか
			for (int i = 0; i < tbb.Count; i++)
			{
				string s = "";
				for (int  j = 0; j < tbb[i].Length; j++)
				{
					// The string ends at the first NUL, so bytes after it are not checked for
					// characters.
					if (tbb[i][j] == 0) break;
					s += (char)tbb[i][j];
				}
				// Only digits and dots are allowed. The component loop below then enforces the
				// form of each part.
				Regex re = new Regex(@"^[0-9]?[\.0-9]*$");
				if (re.IsMatch(s) == false) SetErrorString(dd[index], ErrorN.UI_Format);
				// Every dot-separated part must be non-empty and must not start with 0 unless it
				// is exactly "0". So "1.02", "1..2" and ".1" are reported and "1.0.3" passes. An
				// empty UID splits into one empty part and is reported.
				string[] s2 = s.Split(new char[] { '.' });
				for (int j = 0; j < s2.Length; j++)
				{
					if (s2[j].Length == 0) SetErrorString(dd[index], ErrorN.UI_Format);
					else if ((s2[j].Length > 1) && (s2[j][0] == '0')) SetErrorString(dd[index], ErrorN.UI_Format);
				}
			}

			//VM
			if (VM_Check(dd[index].Vm, tbb.Count) == false) SetErrorString(dd[index], ErrorN.VM_Error);
		}

		/// <summary>
		/// Byte checks run on the raw data. Length and VM checks run on the text decoded by
		/// td.ConvData and split on backslash.
		/// </summary>
		private void CheckLO(int index)
		{
			//文字コードセットチェック
			if (check_control(dd[index].Data, new byte[] { cESC }) == false) SetErrorString(dd[index], ErrorN.LO_noUse);
			if (check_sq(dd[index].Data) == false) SetErrorString(dd[index], ErrorN.NotEsc);

			//文字列長チェック（VM超えで分解してチェック）
			string[] ss = td.ConvData(index, null).Split(new char[] { '\\' });
			// StringInfo counts text elements, not bytes or UTF-16 units, so a multi-byte
			// character counts as one toward the limit of 64.
			for (int i = 0; i < ss.Length; i++){
				System.Globalization.StringInfo si = new System.Globalization.StringInfo(ss[i]);//こうすると配列調査を使ってくれるから正しく文字列配列の長さが得られる
				if (si.LengthInTextElements > 64) SetErrorString(dd[index], ErrorN.Max64);
			}
			//vmチェック
			if (VM_Check(dd[index].Vm, ss.Length) == false) SetErrorString(dd[index], ErrorN.VM_Error);
		}

		/// <summary>
		/// LT is one free-text value: CR, LF, FF and ESC are allowed, the value is not split on
		/// backslash, and no VM check is made.
		/// </summary>
		private void CheckLT(int index)
		{
			//文字コードセットチェック
			if (check_control(dd[index].Data, new byte[] { cESC, cCR, cLF, cFF }) == false) SetErrorString(dd[index], ErrorN.LO_noUse);
			if (check_sq(dd[index].Data) == false) SetErrorString(dd[index], ErrorN.NotEsc);

			//文字列長チェック
			string ss = td.ConvData(index, null);
			// The limit of 10240 applies to decoded text elements of the whole value.
			System.Globalization.StringInfo si = new System.Globalization.StringInfo(ss);//こうすると配列調査を使ってくれるから正しく文字列配列の長さが得られる
			if (si.LengthInTextElements > 10240) SetErrorString(dd[index], ErrorN.Max10240);

		}

		/// <summary>
		/// Same steps as CheckLO with a limit of 16 text elements per value. Only ESC is allowed
		/// among control bytes.
		/// </summary>
		private void CheckSH(int index)
		{
			//文字コードセットチェック
			if (check_control(dd[index].Data, new byte[] { cESC}) == false) SetErrorString(dd[index], ErrorN.LO_noUse);
			if (check_sq(dd[index].Data) == false) SetErrorString(dd[index], ErrorN.NotEsc);

			//文字列長チェック（VM超えで分解してチェック）
			string[] ss = td.ConvData(index, null).Split(new char[] { '\\' });
			for (int i = 0; i < ss.Length; i++)
			{
				System.Globalization.StringInfo si = new System.Globalization.StringInfo(ss[i]);//こうすると配列調査を使ってくれるから正しく文字列配列の長さが得られる
				if (si.LengthInTextElements > 16) SetErrorString(dd[index], ErrorN.Max16);
			}

			//vmチェック
			if (VM_Check(dd[index].Vm, ss.Length) == false) SetErrorString(dd[index], ErrorN.VM_Error);

		}

		/// <summary>
		/// Same steps as CheckLT with a limit of 1024 text elements.
		/// </summary>
		private void CheckST(int index)
		{
			//文字コードセットチェック
			if (check_control(dd[index].Data, new byte[] { cESC, cCR, cLF, cFF }) == false) SetErrorString(dd[index], ErrorN.LO_noUse);
			if (check_sq(dd[index].Data) == false) SetErrorString(dd[index], ErrorN.NotEsc);

			//文字列長チェック
			string ss = td.ConvData(index, null);
			System.Globalization.StringInfo si = new System.Globalization.StringInfo(ss);//こうすると配列調査を使ってくれるから正しく文字列配列の長さが得られる
			if (si.LengthInTextElements > 1024) SetErrorString(dd[index], ErrorN.Max1024);
		}

		/// <summary>
		/// Only the control-byte and escape-sequence rules are applied. There is no length or VM
		/// check.
		/// </summary>
		private void CheckUT(int index)
		{
			//文字コードセットチェック
			if (check_control(dd[index].Data, new byte[] { cESC , cCR, cLF, cFF }) == false) SetErrorString(dd[index], ErrorN.LO_noUse);
			if (check_sq(dd[index].Data) == false) SetErrorString(dd[index], ErrorN.NotEsc);

		}

		/// <summary>
		/// Besides the control and escape checks, a person name may have no ESC before its first
		/// '='. Each value is split into at most 3 '='-separated groups, and each group into at
		/// most 5 '^'-separated components.
		/// </summary>
		private void CheckPN(int index)
		{
			//文字コードセットチェック
			if (check_control(dd[index].Data, new byte[] { cESC}) == false) SetErrorString(dd[index], ErrorN.LO_noUse);
			if (check_sq(dd[index].Data) == false) SetErrorString(dd[index], ErrorN.NotEsc);

			//特別chk
			if (first_check(dd[index].Data) == false) SetErrorString(dd[index], ErrorN.PN_first_noesc);

			//文字列長チェック
			string[] ss_vm = td.ConvData(index, null).Split(new char[] { '\\' });
			// Example: "A^B=C^D" is one value with 2 groups of 2 components each. The VM check
			// counts backslash-separated values, not groups.
			for (int i = 0 ; i <ss_vm.Length ; i++)
			{
				string[] ss = ss_vm[i].Split(new char[] { '=' });
				if (ss.Length > 3) SetErrorString(dd[index], ErrorN.PN_cg3);
				for (int j = 0; j < ss.Length; j++)
				{
					System.Globalization.StringInfo si = new System.Globalization.StringInfo(ss[j]);//こうすると配列調査を使ってくれるから正しく文字列配列の長さが得られる
					if (si.LengthInTextElements > 64) SetErrorString(dd[index], ErrorN.Max64);

					string[] s2 = ss[j].Split(new char[] { '^' });
					if (s2.Length > 5) SetErrorString(dd[index], ErrorN.PN_ce5);
				}
			}
			//VM

			if (VM_Check(dd[index].Vm, ss_vm.Length) == false) SetErrorString(dd[index], ErrorN.VM_Error);
		}
		#region チェックルーチン
		//P28.3の7.e)のチェック
		private bool first_check(byte[] b)
		{
			// Returns false if an ESC byte appears before the first '=' byte. Data without '=' is
			// scanned to the end.
			bool chk = true;
			for (int i = 0; i < b.Length; i++)
			{
				if (b[i] == cESC) { chk = false; break; }
				if (b[i] == '=') break;
			}
			return chk;
		}

		//E/Sq系
		private bool check_sq(byte[] data)
		{
			// Each ESC must be followed by the full 2- or 3-byte sequence of some entry in esc_sq.
			// The first ESC without a match returns false, so each element gets at most one NotEsc
			// message.
			for (int i = 0; i < data.Length; i++)
			{
				if (data[i] == cESC)
				{
					bool flag = false;
					for (int j = 0; j < esc_sq.Count; j++)
					{
						switch (esc_sq[j].Length)
						{
							case 2:
								if ((i + 2 < data.Length) && (data[i + 1] == esc_sq[j][0]) && (data[i + 2] == esc_sq[j][1])) flag = true;
								break;
							case 3:
								if ((i + 3 < data.Length) && (data[i + 1] == esc_sq[j][0]) && (data[i + 2] == esc_sq[j][1]) && (data[i + 3] == esc_sq[j][2])) flag = true;
								break;
						}
						if (flag == true) break;
					}
					if (flag == false) return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns false at the first byte below 32 or equal to DEL that is not listed in use.
		/// Bytes 128 and above are not examined, so multi-byte text passes.
		/// </summary>
		private bool check_control(byte[] data, byte[] use)
		{
			for (int i = 0; i < data.Length; i++)
			{
				byte bb = data[i];
				if ((bb < 32) || (bb == cDEL))
				{
					if (data[i] == (byte)0xFF) continue;
					//許可されているかどうか
					bool flag = false;
					for (int j = 0; j < use.Length; j++)
					{
						if (data[i] == use[j]) flag = true;
					}
					if (flag == false) return false;
				}
			}
			return true;
		}
		#endregion

		#region TM DA DT
		//Time in 0008,0012 or 0008,0013 は分解
		//開始時刻-終了時刻もこっちに投げる
		private string[] tmRangeSplit(string s)
		{
			// Empty parts stay in the result, for example "-1200" gives ["", "1200"].
			return s.Split(new char[] { '-' });
		}

		//Time in 0008,0012 or 0008,0013
		private bool CheckTM_sub(string s, out decimal dc, bool flag)
		{
			// dc receives the time as a decimal HHMMSS.ffffff. Missing fields are filled with
			// their lowest values when flag is true and their highest when false, so range ends
			// compare correctly. For example "0830" becomes 083000.000000 as a start and
			// 083060.999999 as an end.
			dc = (decimal)0;
			s = s.TrimEnd(new char[] {' ' });
			if (s.Length == 2)
			{
				Regex re = new Regex(@"^[0-9]{2}$");
				if (re.IsMatch(s) == false) return false;
				int hh = int.Parse(s.Substring(0, 2));
				if (hh > 23) return false;
				//OKだったらHHだけのデータにして数値化して保存
				string ss = s + ((flag == true) ? "0000.000000" : "5960.999999");
				dc = decimal.Parse(ss);
				return true;
			}
			else if (s.Length == 4)
			{
				Regex re = new Regex(@"^[0-9]{2}[0-9]{2}$");
				if (re.IsMatch(s) == false) return false;
				int hh = int.Parse(s.Substring(0, 2));
				if (hh > 23) return false;
				int mm = int.Parse(s.Substring(2, 2));
				if (mm > 59) return false;
				//OKだったらHHMMだけのデータにして数値化して保存
				string ss = s + ((flag == true) ? "00.000000" : "60.999999");
				dc = decimal.Parse(ss);
				return true;
			}
			else if (s.Length == 6)
			{
				Regex re = new Regex(@"^[0-9]{2}[0-9]{2}[0-9]{2}$");
				if (re.IsMatch(s) == false) return false;
				int hh = int.Parse(s.Substring(0, 2));
				if (hh > 23) return false;
				int mm = int.Parse(s.Substring(2, 2));
				if (mm > 59) return false;
				int ss1 = int.Parse(s.Substring(4, 2));
				// A seconds value of 60 is accepted, so a time at the top of a minute with a leap
				// second passes.
				if (ss1 > 60) return false;
				//OKだったらHHMMSSだけのデータにして数値化して保存
				string ss = s + ((flag == true) ? ".000000" : ".999999");
				dc = decimal.Parse(ss);
				return true;
			
			}
			else if (s.Length > 7)
			{
			// HHMMSS followed by a dot and 1 to 6 fraction digits. Five digits are appended, so
			// ".5" becomes .500000 as a start and .599999 as an end.
			Regex re = new Regex(@"^[0-9]{2}[0-9]{2}[0-9]{2}\.[0-9]{1,6}$");
				if (re.IsMatch(s) == false) return false;
				int hh = int.Parse(s.Substring(0, 2));
				if (hh > 23) return false;
				int mm = int.Parse(s.Substring(2, 2));
				if (mm > 59) return false;
				int ss1 = int.Parse(s.Substring(4, 2));
				if (ss1 > 60) return false;
				//OKだったらHHMMSSだけのデータにして数値化して保存
				string ss = s + ((flag == true) ? "00000" : "99999");
				dc = decimal.Parse(ss);
				return true;
			}
			else
			{
				//そもそもあり得ない長さ
				return false;
			}

		}

		//Date Time in 0008,002A は分解
		//開始時刻-終了時刻もこっちに投げる
		private bool CheckDT_sub(string s, out decimal dc, bool flag)
		{
			// dc receives a decimal YYYYMMDDHHMMSS.ffffff built by the same fill rule as
			// CheckTM_sub. Any optional UTC offset is checked and then dropped.
			dc = (decimal)0;
			s = s.TrimEnd(new char[] { ' ' });
			// Splitting on both signs leaves at most two parts: the date-time and a 4-digit
			// offset. A second sign returns false.
			string[] sUTCdiff = s.Split(new char[] { '-', '+' });
			if (sUTCdiff.Length > 2) return false;
			if (sUTCdiff.Length == 2)
			{
				if (sUTCdiff[1].Length == 4)
				{
					Regex re = new Regex(@"0000");
					// An offset of 0000 is rejected.
					if (re.IsMatch(sUTCdiff[1]) == true) return false;	//+0000禁止対応
					re = new Regex(@"[0-9]{4}");
					if (re.IsMatch(sUTCdiff[1]) == false) return false;
					//1400を超える+指定、1200を超える-指定はエラー
					if (s[s.Length-5] == '+')
					{
						// The sign is the character five places from the end, just before the
						// 4-digit offset. Plus offsets may go up to 1400 and minus offsets up to
						// 1200.
						if (int.Parse(sUTCdiff[1])  > 1400) return false;
					}
					else if (s[s.Length - 5] == '-')
					{
						if (int.Parse(sUTCdiff[1]) > 1200) return false;
					}
				}
				else
				{
					return false;
				}
			}
			//OKだったらUTC情報のところを省いたデータにする
			if (sUTCdiff[0].Length == 4)
			{
				// Each accepted length (4, 6, 8, 10, 12, 14 or more than 15) is checked field by
				// field. A year alone "YYYY" becomes YYYY0101000000.000000 as a start and
				// YYYY1231235960.999999 as an end.
				Regex re = new Regex(@"^[0-9]{4}$");
				if (re.IsMatch(sUTCdiff[0]) == false) return false;
				//OKだったらYYYYだけのデータにして数値化して保存
				string ss = sUTCdiff[0] + ((flag == true) ? "0101000000.000000" : "1231235960.999999");
				dc = decimal.Parse(ss);
				return true;
			}
			if (sUTCdiff[0].Length == 6)
			{
				Regex re = new Regex(@"^[0-9]{4}[0-9]{2}$");
				if (re.IsMatch(sUTCdiff[0]) == false) return false;
				int mm = int.Parse(sUTCdiff[0].Substring(4, 2));
				if (mm > 12) return false;
				//OKだったらYYYYMMだけのデータにして数値化して保存
				string ss = sUTCdiff[0] + ((flag == true) ? "01000000.000000" : "31235960.999999");
				dc = decimal.Parse(ss);
				return true;
			}
			if (sUTCdiff[0].Length == 8)
			{
				Regex re = new Regex(@"^[0-9]{4}[0-9]{2}[0-9]{2}$");
				if (re.IsMatch(sUTCdiff[0]) == false) return false;
				int mm = int.Parse(sUTCdiff[0].Substring(4, 2));
				if (mm > 12) return false;
				string s2 = sUTCdiff[0].Substring(0, 4) + "/" + sUTCdiff[0].Substring(4, 2) + "/" + sUTCdiff[0].Substring(6, 2);
				DateTime dt;
				if (DateTime.TryParse(s2, out dt) == false) return false;

				//OKだったらYYYYMMDDだけのデータにして数値化して保存
				string ss = sUTCdiff[0] + ((flag == true) ? "000000.000000" : "235960.999999");
				dc = decimal.Parse(ss);
				return true;
			}
			if (sUTCdiff[0].Length == 10)
			{
				Regex re = new Regex(@"^[0-9]{4}[0-9]{2}[0-9]{2}[0-9]{2}$");
				if (re.IsMatch(sUTCdiff[0]) == false) return false;
				int mm = int.Parse(sUTCdiff[0].Substring(4, 2));
				if (mm > 12) return false;
				string s2 = sUTCdiff[0].Substring(0, 4) + "/" + sUTCdiff[0].Substring(4, 2) + "/" + sUTCdiff[0].Substring(6, 2);
				DateTime dt;
				if (DateTime.TryParse(s2, out dt) == false) return false;
				int hh = int.Parse(sUTCdiff[0].Substring(8, 2));
				if (hh > 23) return false;
				//OKだったらYYYYMMDDHHだけのデータにして数値化して保存
				string ss = sUTCdiff[0] + ((flag == true) ? "0000.000000" : "5960.999999");
				dc = decimal.Parse(ss);
				return true;
			}
			if (sUTCdiff[0].Length == 12)
			{
				Regex re = new Regex(@"^[0-9]{4}[0-9]{2}[0-9]{2}[0-9]{2}[0-9]{2}$");
				if (re.IsMatch(sUTCdiff[0]) == false) return false;
				int mm = int.Parse(sUTCdiff[0].Substring(4, 2));
				if (mm > 12) return false;
				string s2 = sUTCdiff[0].Substring(0, 4) + "/" + sUTCdiff[0].Substring(4, 2) + "/" + sUTCdiff[0].Substring(6, 2);
				DateTime dt;
				if (DateTime.TryParse(s2, out dt) == false) return false;
				int hh = int.Parse(sUTCdiff[0].Substring(8, 2));
				if (hh > 23) return false;
				int mm2 = int.Parse(sUTCdiff[0].Substring(10, 2));
				if (mm2 > 59) return false;
				//OKだったらYYYYMMDDHHMMだけのデータにして数値化して保存
				string ss = sUTCdiff[0] + ((flag == true) ? "00.000000" : "60.999999");
				dc = decimal.Parse(ss);
				return true;
			}
			if (sUTCdiff[0].Length == 14)
			{
				Regex re = new Regex(@"^[0-9]{4}[0-9]{2}[0-9]{2}[0-9]{2}[0-9]{2}[0-9]{2}$");
				if (re.IsMatch(sUTCdiff[0]) == false) return false;
				int mm = int.Parse(sUTCdiff[0].Substring(4, 2));
				if (mm > 12) return false;
				string s2 = sUTCdiff[0].Substring(0, 4) + "/" + sUTCdiff[0].Substring(4, 2) + "/" + sUTCdiff[0].Substring(6, 2);
				DateTime dt;
				if (DateTime.TryParse(s2, out dt) == false) return false;
				int hh = int.Parse(sUTCdiff[0].Substring(8, 2));
				if (hh > 23) return false;
				int mm2 = int.Parse(sUTCdiff[0].Substring(10, 2));
				if (mm2 > 59) return false;
				int ss1 = int.Parse(sUTCdiff[0].Substring(12, 2));
				if (ss1 > 60) return false;
				//OKだったらYYYYMMDDHHMMSSだけのデータにして数値化して保存
				string ss = sUTCdiff[0] + ((flag == true) ? ".000000" : ".999999");
				dc = decimal.Parse(ss);
				return true;
			}
			if (sUTCdiff[0].Length > 15)
			{
				// Full date-time with a fraction of 1 to 6 digits, padded with five more as in
				// CheckTM_sub.
				Regex re = new Regex(@"^[0-9]{4}[0-9]{2}[0-9]{2}[0-9]{2}[0-9]{2}[0-9]{2}\.[0-9]{1,6}$");
				if (re.IsMatch(sUTCdiff[0]) == false) return false;
				int mm = int.Parse(sUTCdiff[0].Substring(4, 2));
				if (mm > 12) return false;
				string s2 = sUTCdiff[0].Substring(0, 4) + "/" + sUTCdiff[0].Substring(4, 2) + "/" + sUTCdiff[0].Substring(6, 2);
				DateTime dt;
				if (DateTime.TryParse(s2, out dt) == false) return false;
				int hh = int.Parse(sUTCdiff[0].Substring(8, 2));
				if (hh > 23) return false;
				int mm2 = int.Parse(sUTCdiff[0].Substring(10, 2));
				if (mm2 > 59) return false;
				int ss1 = int.Parse(sUTCdiff[0].Substring(12, 2));
				if (ss1 > 60) return false;
				//OKだったらYYYYMMDDHHMMSSだけのデータにして数値化して保存
				string ss = sUTCdiff[0] + ((flag == true) ? "00000" : "99999");
				dc = decimal.Parse(ss);
				return true;
			}


			// Lengths 0, 1, 2, 3, 5, 7, 9, 11, 13 and 15 fall through here and fail.
			return false;
		}




		//Date Time in 0008,002A は分解
		//開始時刻-終了時刻に使える分解（年号だけのタイプ）
		private string[] dtRangeSplit(string s)
		{
			// A dash may separate a range or start a negative UTC offset. A numeric test on the
			// part after the dash decides which.
			string[] s2 = s.Split(new char[] { '-' });

			// No dash: one value, no range.
			if (s2.Length == 1) return s2;//分解しなくていい
			if (s2.Length == 2)
			{//2分割した。普通の場合と年だけでハイフンを使っている場合がある
				// More than 4 characters after the only dash cannot be an offset, so the two parts
				// are a range.
				if (s2[1].Length > 4) return s2;//パターン外になるのでここで正常パターンかどうかを判定するのはやめて、この結果から判定することにする
				int ii = 0;
				try
				{
					ii = int.Parse(s2[1]);
				}
				catch (Exception)
				{
					ii = -1;
				}
				// A 4-digit number above 1800 is read as a year that starts the range end. A
				// number up to 1800 is read as an offset, and so is text that fails int.Parse (ii
				// = -1). For example "D-0500" stays one value with its offset.
				if (ii > 1800) return s2;//パターン外になるのでここで正常パターンかどうかを判定するのはやめて、この結果から判定することにする
				return new string[] { s2[0] + "-" + s2[1] };
			}
			// With three parts, one dash is a range separator and one is an offset sign.
			if (s2.Length == 3)
			{//3分割した。範囲指定とUTCオフセットの-が混ざっている
				// When the middle part looks like a date-time, the offset belongs to the end, so
				// "D1-D2-0500" gives ["D1", "D2-0500"].
				if (s2[1].Length > 4) return new string[] { s2[0], s2[1] + "-" + s2[2] };
				if (s2[1].Length == 4)
				{
					int ii = 0;
					try
					{
						ii = int.Parse(s2[1]);
					}
					catch (Exception)
					{
						ii = -1;
					}
					if (ii > 1800) return new string[] { s2[0], s2[1] + "-" + s2[2] };//パターン外になるのでここで正常パターンかどうかを判定するのはやめて、この結果から判定することにする
				}
				// Otherwise the offset belongs to the start, so "D1-0500-D2" gives ["D1-0500",
				// "D2"].
				return new string[] { s2[0] + "-" + s2[1], s2[2] };
			}

			//>4もありえる
			string[] s3 = new string[2];
			//まず0-1をくっつける
			s3[0] = s2[0] + "-" + s2[1];
			// With four or more parts, the first two form the start and all the rest are joined
			// into the end.
			s3[1] = s2[2] + "-" + s2[3];
			//それ以上は後ろにくっつける
			for (int i = 4; i < s2.Length; i++)
			{
				s3[1] = s3[1] + "-" + s2[i];
			}
			return s3;
		}
		#endregion

		#region splitBB & VM check
		//.NETではようわからんみたいなので自作
		private List<byte[]> splitBB_bin(byte[] b, int splitnumber)
		{
			//固定区切りバージョン
			List<byte[]> bb = new List<byte[]>();
			// Cuts b into chunks of splitnumber bytes. Every chunk is allocated at full size, so a
			// short final chunk is padded with zero bytes. For example 6 bytes with splitnumber 4
			// give 2 chunks of 4. Empty input gives an empty list.
			for (int i = 0; i < b.GetLength(0); i += splitnumber)
			{
				byte[] lbb = new byte[splitnumber];
				for (int j = 0; j < splitnumber; j++)
				{
					if (i + j >= b.GetLength(0)) break;
					lbb[j] = b[i + j];
				}
				bb.Add(lbb);
			}
			return bb;
		}

		//.NETではようわからんみたいなので自作
		private List<byte[]> splitBB(byte[] b, byte bd)
		{
			// Splits b on backslash bytes, keeping empty values, and then removes one trailing bd
			// byte from the last value only. b must not be empty, because the last list entry is
			// indexed after the loop.
			List<byte[]> bb = new List<byte[]>();
			int i = 0;
			int kr = 0;
			while (i < b.GetLength(0))
			{
				// A value ends at a backslash or at the final byte. kr marks where the current
				// value starts.
				if ((b[i] == BSH) || (i == b.GetLength(0) - 1))
				{
					int l =i-kr;
					// At the final byte, a non-backslash byte belongs to the value, so the length
					// grows by one. Example: "AB\CD " gives "AB" and "CD ", and with bd 32 the
					// trailing space is then removed to give "CD".
					if((b[i] != BSH) &&  (i == b.GetLength(0) - 1)) l++;
					byte[] bb2 = new byte[l];
					for (int j = 0; j < l; j++)
					{
						bb2[j] = b[kr + j];
					}
					bb.Add(bb2);
					kr = i + 1;
					// A trailing backslash means one more empty value follows, so "AB\" gives "AB"
					// and "".
					if ((b[i] == BSH) && (i == b.GetLength(0) - 1))
					{//最後に区切りが来たので、空の値を追加
						byte[] bb3 = new byte[0];
						bb.Add(bb3);
					}
				}
				i++;
			}
			// Only the last value is trimmed, because the padding that keeps length even sits at
			// the end of the whole data.
			int lastbblen = bb[bb.Count - 1].Length;
			if (lastbblen > 0 && bb[bb.Count - 1][lastbblen - 1] == bd)
			{
				byte[] lastbb = new byte[lastbblen - 1];
				for (int j = 0; j < lastbblen - 1; j++)
				{
					lastbb[j] = bb[bb.Count - 1][j];
				}
				bb.RemoveAt(bb.Count - 1);
				bb.Add(lastbb);
			}
			return bb;
		}

		/// <summary>
		/// Compares count with a VM string. "2" means exactly 2, "1-3" means 1 to 3, "1-n" means at
		/// least 1, and "2-2n" means at least 2 and a multiple of 2. A null or empty VM always
		/// passes. Parts that are not numbers make int.Parse throw.
		/// </summary>
		private bool VM_Check(string vm, int count)
		{
			if ((vm == null) || (vm == "")) return true;
			string[] ss = vm.Split(new char[] { '-' });
			if ((ss == null) || (ss.Length == 0)) return true;
			else if (ss.Length == 1)
			{
				if (int.Parse(ss[0]) != count) return false;
			}
			else
			{
				//nチェック
				if (ss[1][ss[1].Length - 1] == 'n')
				{
					// A bare "n" adds only the lower bound.
					if (ss[1].Length == 1)
					{//*の場合
						if (int.Parse(ss[0]) <= count) return true ;
						return false;
					}
					// For "2-2n" with count 6, 2 ≤ 6 and 6 % 2 == 0, so it passes. Count 5 fails
					// on the remainder.
					if (int.Parse(ss[0]) > count) return false;
					//nの場合
					string sss = "";
					for (int i = 0; i < ss[1].Length - 1; i++)
					{
						sss += ss[1][i];
					}
					if ((count % int.Parse(sss)) == 0) return true;
					return false;
				}
				// Plain range, with both ends included.
				if ((int.Parse(ss[0]) <= count) && (int.Parse(ss[1]) >= count)) return true;
				return false;
			}

			return true;
		}
		#endregion

		//エラー数値（0x10000未満はエラー、0x10000以上は警告）
		private void SetErrorString(DicomData dd, ErrorN en)
		{
			// Every call marks the run as having findings, even when only a warning is added.
			errorflag = true;
			string estring, wstring;
			// The ErrorN values below Fix8or10 go to the element's es list as errors. Fix8or10 and
			// above go to ws as warnings. Unknown codes get a fallback text carrying the code in
			// hex.
			if (en < ErrorN.Fix8or10)
			{
				switch (en)
				{
					case ErrorN.none_even:
						estring = "タグの長さが奇数長です。";
						break;
					case ErrorN.VM_Error:
						estring = "VM(値複数度)が不正です。";
						break;
					case ErrorN.allspace:
						estring = "空白文字だけのAEは許されません。";
						break;
					case ErrorN.ContBSH:
						estring = "バックスラッシュ・円記号(\\" + ")が使われています。";
						break;
					case ErrorN.ContCR:
						estring = "復帰(CR)が使われています。";
						break;
					case ErrorN.ContDEL:
						estring = "削除(DEL)が使われています。";
						break;
					case ErrorN.ContESC:
						estring = "エスケープ(ESC)が使われています。";
						break;
					case ErrorN.ContFF:
						estring = "書式送り(FF)が使われています。";
						break;
					case ErrorN.ContLF:
						estring = "改行(LF)が使われています。";
						break;
					case ErrorN.control:
						estring = "制御文字か、0x80以降が使われています。";
						break;
					case ErrorN.AS_Format:
						estring = "\"0-9\"の3桁と\"DWMY\"の組み合わせではありません";
						break;
					case ErrorN.CS_Format:
						estring = "大文字英字、数字、スペース、アンダースコア(_)以外が使われています。";
						break;
					case ErrorN.DA_Format_Date:
						estring = "存在しない日付またはフォーマットが異常です";
						break;
					case ErrorN.DA_Format_QY:
						estring = "範囲検索の指定が異常です。\"-\"が含まれていないか、存在しない日付または異常です。";
						break;
					case ErrorN.DA_Format_QY_Space:
						estring = "範囲検索時のスペース挿入は最後かつ1文字しか許されていません。";
						break;
					case ErrorN.DS_Format:
						estring = "フォーマットが異常です。";
						break;
					case ErrorN.DT_Format:
						estring = "フォーマットが異常です。";
						break;
					case ErrorN.DT_Format_offset:
						estring = "UTCオフセットに0は使えません。または、-1200～" + "+1400の範囲外です";
						break;

					case ErrorN.IS_Format:
						estring = "フォーマットが異常です。";
						break;
					case ErrorN.IS_Format_Range:
						estring = "有効範囲外です。";
						break;
					case ErrorN.TM_Format:
						estring = "フォーマットが異常です。";
						break;
					case ErrorN.UI_Format_0:
						estring = "00Hは１つしか埋め込めません。";
						break;
					case ErrorN.UI_Format:
						estring = "先頭が．か、．間が空白か、．のあとが0です。または使用できない文字を使っています。";
						break;
					case ErrorN.LO_noUse:
						estring = "ESC以外の制御文字が使われています。";
						break;
					case ErrorN.NotEsc:
						estring = "宣言されてないESCシーケンスが使われています。";
						break;
					case ErrorN.PN_cg3:
						estring = "構成要素グループが３つ以上あります。";
						break;
					case ErrorN.PN_ce5:
						estring = "構成要素が５つ以上あります。";
						break;
					case ErrorN.PN_first_noesc:
						estring = "第１構成要素には、ESCシーケンスは使えません。";
						break;
					case ErrorN.Max16:
						estring = "16バイトを超えています。";
						break;
					case ErrorN.Fix2:
						estring = "固定2バイトになっていません。";
						break;
					case ErrorN.Fix4:
						estring = "固定4バイトになっていません。";
						break;
					case ErrorN.Fix8:
						estring = "8バイトではありません。";
						break;
					case ErrorN.Fix10:
						estring = "10バイトではありません。";
						break;
					case ErrorN.Max18:
						estring = "18バイトを超えています。";
						break;
					case ErrorN.Max12:
						estring = "12バイトを超えています。";
						break;
					case ErrorN.Max64:
						estring = "64バイトを超えています。";
						break;
					case ErrorN.Max10240:
						estring = "10240バイトを超えています。";
						break;
					case ErrorN.Max1024:
						estring = "1024バイトを超えています。";
						break;
					case ErrorN.None:	//何かする時の目印
						estring = "";
						break;
					default:
						estring = "エラー原因不明:" + ((uint)en).ToString("X8");
						break;
				}
				// Lists are created on first use, so an element with no findings keeps null es and
				// ws after a fresh constructor call.
				if (dd.es == null) dd.es = new List<string>();
				dd.es.Add(estring);
			}
			else
			{
				switch (en)
				{
					case ErrorN.Fix8or10:
						wstring = "2008年版より、YYYY.MM.DD書式は規格違反となりました。";
						break;
					case ErrorN.DA_Format_QY_OK:	//クエリー系への警告
						wstring="クエリーの範囲指定の場合のみ、有効です。";
						break;
					case ErrorN.DT_Format_QY_OK:	//クエリー系への警告
						wstring = "クエリーの範囲指定の場合のみ、有効です。";
						break;
					default:
						wstring = "警告原因不明:" + ((uint)en).ToString("X8");
						break;
				}
				// Warnings are kept apart from errors so that query-only range forms and the
				// dotted date form can be shown without counting as errors.
				if (dd.ws == null) dd.ws = new List<string>();
				dd.ws.Add(wstring);
			}
		}
	}
}
