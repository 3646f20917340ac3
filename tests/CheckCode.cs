using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Cymevio.Tests
{
	/// <summary>Reads the four digits back from the check-code image of AboutAdmin/imagecome.aspx, as a person would:
	/// draws each candidate digit the way imagecome.aspx does and keeps the one whose pixels match.</summary>
	public static class CheckCode
	{
		public static string Read(byte[] gif)
		{
			using (var image = new Bitmap(new MemoryStream(gif)))
			{
				var seen = Ink(image);
				string code = "";
				for (int i = 0; i < 4; i++)
				{
					string best = null;
					int bestMiss = int.MaxValue;
					for (char d = '0'; d <= '9'; d++)
					{
						var drawn = Draw(code + d);
						int right = 0, miss = 0;
						for (int x = 0; x < 40; x++)
							for (int y = 0; y < 15; y++)
								if (drawn[x, y]) right = x;
						for (int x = 0; x <= right; x++)
							for (int y = 0; y < 15; y++)
								if (drawn[x, y] != seen[x, y]) miss++;
						if (miss < bestMiss) { bestMiss = miss; best = code + d; }
					}
					code = best;
				}
				return code;
			}
		}

		/// <summary>The text drawn as imagecome.aspx draws it: 宋体 11 bold, DarkRed on white, at (2, 2), 40x15.</summary>
		static bool[,] Draw(string text)
		{
			using (var b = new Bitmap(40, 15, PixelFormat.Format32bppArgb))
			using (var g = Graphics.FromImage(b))
			using (var font = new Font("宋体", 11, FontStyle.Bold))
			{
				g.FillRectangle(new SolidBrush(Color.White), new Rectangle(0, 0, 40, 15));
				g.DrawString(text, font, new SolidBrush(Color.DarkRed), 2f, 2f);
				return Ink(b);
			}
		}

		static bool[,] Ink(Bitmap b)
		{
			var ink = new bool[40, 15];
			for (int x = 0; x < 40; x++)
				for (int y = 0; y < 15; y++)
					ink[x, y] = b.GetPixel(x, y).GetBrightness() < 0.6f;
			return ink;
		}
	}
}
