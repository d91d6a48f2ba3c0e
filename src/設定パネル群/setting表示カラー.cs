/*
 * Keeps two comparison colors, red and yellow by default, in a form the XML serializer can store.
 * The Color properties are marked XmlIgnore, so the matching string properties are what is saved
 * and loaded. Each string holds either a color name or an A, R, G, B list. Reading a string back
 * goes through color変換, which falls back to the default color when the text cannot be read.
 */
using System.Xml.Serialization;
using System;
using System.Drawing;
using System.Text.RegularExpressions;

namespace CreateDicom.設定パネル群
{
    public class setting表示カラー
    {
        [XmlIgnore()]
        public Color file比較1
        {
            get
            {
                return this.color比較1;
            }
            set
            {
                this.color比較1 = value;
            } 
        }

        [XmlIgnore()]
        public Color file比較2
        {
            get
            {
                return this.color比較2;
            }
            set
            {
                this.color比較2 = value;
            } 
        }

        public string file比較1string
        {
            get
            {
                // Color.ToString gives "Color [Red]" or "Color [A=255, R=10, G=20, B=30]". The
                // text between the brackets is returned, such as "Red" or "A=255, R=10, G=20,
                // B=30", and color変換 accepts either form again.
                string[] str = this.color比較1.ToString().Split(new char[]{'[',']'});
                return str[1];
            }
            set
            {
                this.color比較1 = color変換(value, Color.Red);
            } 
        }

        public string file比較2string
        {
            get
            {
                string[] str = this.color比較2.ToString().Split(new char[]{'[',']'});
                return str[1];
            }
            set
            {
                this.color比較2 = color変換(value, Color.Yellow);
            } 
        }

        #region プライベートメソッド等
        private Color color比較1 = Color.Red;
        private Color color比較2 = Color.Yellow;
        /// <summary>
        /// An empty string returns the default color. Color.FromName yields a color with all four
        /// components 0 for an unknown name, and that case falls through to numeric parsing.
        /// </summary>
        private Color color変換(string sc,Color defaultColor)
        {
            if (sc == "")
            {
                return defaultColor;
            }
            Color c = Color.FromName(sc);
            if ((c.A == 0) && (c.A == c.R) && (c.A == c.G) && (c.A == c.B))
            {
                //色名で指定できない場合は、色指定の数値を判定してみる
                Regex regex = new Regex(@"[aArRgGbB]\s*=\s*[0-9]{1,3}");
                MatchCollection mc = regex.Matches(sc);
                // Exactly four A/R/G/B assignments are required; for example, "A=255, R=10, G=20,
                // B=30" gives FromArgb(255,10,20,30). A letter may repeat, and any component that
                // is never matched stays 255.
                if (mc.Count != 4)
                {
                    return defaultColor;
                }
                Byte a = 255;
                Byte r = 255;
                Byte g = 255;
                Byte b = 255;
                foreach (Match m in mc)
                {
                    // The pattern accepts up to three digits, so values from 256 to 999 match it
                    // and Byte.Parse then throws an OverflowException.
                    Byte temp = Byte.Parse(m.Groups[0].Value.Substring(m.Groups[0].Value.IndexOf('=') + 1));
                    switch (m.Groups[0].Value.ToUpper()[0])
                    {
                        case 'A':
                            a = temp;
                            break;
                        case 'R':
                            r = temp;
                            break;
                        case 'G':
                            g = temp;
                            break;
                        case 'B':
                            b = temp;
                            break;
                    }
                }
                return Color.FromArgb(a, r, g, b);
            }
            else
            {
                return c;
            }            
        }
        #endregion
    }
}
