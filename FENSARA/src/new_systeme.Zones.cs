using System;
using Microsoft.VisualBasic;
namespace FENSARA
{
	public partial class new_systeme
	{
		/// <summary>
		/// Releases the designer components only on an explicit dispose. base.Dispose runs on both
		/// paths, including when components was never created.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Positions des défenseurs en zone, taille du ballon
		/// <summary>
		/// Returns the x of defender poste 1 to 5 in the 2-3 zone for a ball at Xb, Yb. Any other
		/// poste gives 0, because no case sets a.
		/// </summary>
		private int Zone_2_3_x(int poste, int Xb, int Yb)
		{
			// These starting values stay when no ball branch matches. Xb below 100 is covered for
			// every Yb, so the only unmatched case is Xb 100 to 151 with Yb 116 to 160, e.g. Xb
			// 120, Yb 130.
			int a = 0;
			switch (poste) {
				case 1:
					a = 99;
					break;
				case 2:
					a = 98;
					break;
				case 3:
					a = 43;
					break;
				case 4:
					a = 45;
					break;
				case 5:
					a = 44;
					break;
			}

			// Branches are tried in order and the first match wins. Xb 98 or 99 with Yb up to 63
			// is taken by the next branch, so the two Xb < 100 branches for Yb up to 63 only see
			// Xb below 98.
			if (Xb >= 152) {
				switch (poste) {
					case 1:
						a = 111;
						break;
					case 2:
						a = 111;
						break;
					case 3:
						a = 51;
						break;
					case 4:
						a = 51;
						break;
					case 5:
						a = 50;
						break;
				}

			}
			else if (Xb < 152 & Xb >= 98 & Yb <= 63) {
				switch (poste) {
					case 1:
						a = 93;
						break;
					case 2:
						a = 97;
						break;
					case 3:
						a = 55;
						break;
					case 4:
						a = 52;
						break;
					case 5:
						a = 52;
						break;
				}

			}
			else if (Xb < 100 & Yb <= 35) {
				// Reached only for Xb below 98, since 98 and 99 were taken just above. Negative Xb
				// also lands in the Xb < 100 branches.
				switch (poste) {
					case 1:
						a = 81;
						break;
					case 2:
						a = 91;
						break;
					case 3:
						a = 35;
						break;
					case 4:
						a = 47;
						break;
					case 5:
						a = 40;
						break;
				}

			}

			else if (Xb < 100 & Yb > 35 & Yb <= 63) {
				switch (poste) {
					case 1:
						a = 77;
						break;
					case 2:
						a = 85;
						break;
					case 3:
						a = 36;
						break;
					case 4:
						a = 46;
						break;
					case 5:
						a = 42;
						break;
				}

			}
			else if (Xb < 152 & Xb >= 100 & Yb > 63 & Yb <= 115) {
				// The gap between this band and the next, Yb 116 to 160, falls through to the
				// starting values.
				switch (poste) {
					case 1:
						a = 86;
						break;
					case 2:
						a = 102;
						break;
					case 3:
						a = 38;
						break;
					case 4:
						a = 49;
						break;
					case 5:
						a = 51;
						break;
				}


			}

			else if (Xb < 152 & Xb >= 100 & Yb > 160 & Yb <= 195) {
				// This band starts above Yb 160 in both 2-3 tables, while the 3-2 and 1-3-1 tables
				// start it above 155.
				switch (poste) {
					case 1:
						a = 105;
						break;
					case 2:
						a = 84;
						break;
					case 3:
						a = 42;
						break;
					case 4:
						a = 38;
						break;
					case 5:
						a = 54;
						break;
				}
			}


			else if (Xb < 100 & Yb > 63 & Yb <= 140) {
				switch (poste) {
					case 1:
						a = 73;
						break;
					case 2:
						a = 82;
						break;
					case 3:
						a = 36;
						break;
					case 4:
						a = 46;
						break;
					case 5:
						a = 41;
						break;
				}

			}
			else if (Xb < 100 & Yb > 140 & Yb <= 195) {
				switch (poste) {
					case 1:
						a = 81;
						break;
					case 2:
						a = 72;
						break;
					case 3:
						a = 44;
						break;
					case 4:
						a = 38;
						break;
					case 5:
						a = 41;
						break;
				}

			}
			else if (Xb < 152 & Xb >= 100 & Yb > 195) {
				switch (poste) {
					case 1:
						a = 93;
						break;
					case 2:
						a = 90;
						break;
					case 3:
						a = 51;
						break;
					case 4:
						a = 45;
						break;
					case 5:
						a = 53;
						break;
				}

			}

			else if (Xb < 100 & Yb > 195 & Yb <= 225) {
				switch (poste) {
					case 1:
						a = 88;
						break;
					case 2:
						a = 81;
						break;
					case 3:
						a = 42;
						break;
					case 4:
						a = 32;
						break;
					case 5:
						a = 38;
						break;
				}
			}

			else if (Xb < 100 & Yb > 225) {
				switch (poste) {
					case 1:
						a = 87;
						break;
					case 2:
						a = 81;
						break;
					case 3:
						a = 48;
						break;
					case 4:
						a = 35;
						break;
					case 5:
						a = 37;
						break;
				}
			}
			return a;
		}
		/// <summary>
		/// Returns the y paired with Zone_2_3_x. Its branch conditions and their order are the
		/// same, so both coordinates of a poste always come from the same ball region; an edit to
		/// one condition has to be made in both.
		/// </summary>
		private int Zone_2_3_y(int poste, int Xb, int Yb)
		{
			// Used for poste 1 to 5 when no branch matches, as in Zone_2_3_x; any other poste
			// gives 0.
			int a = 0;
			switch (poste) {
				case 1:
					a = 104;
					break;
				case 2:
					a = 154;
					break;
				case 3:
					a = 80;
					break;
				case 4:
					a = 180;
					break;
				case 5:
					a = 132;
					break;
			}

			if (Xb >= 152) {
				switch (poste) {
					case 1:
						a = 99;
						break;
					case 2:
						a = 151;
						break;
					case 3:
						a = 71;
						break;
					case 4:
						a = 185;
						break;
					case 5:
						a = 130;
						break;
				}

			}


			else if (Xb < 152 & Xb >= 98 & Yb <= 63) {
				switch (poste) {
					case 1:
						a = 77;
						break;
					case 2:
						a = 123;
						break;
					case 3:
						a = 62;
						break;
					case 4:
						a = 170;
						break;
					case 5:
						a = 119;
						break;
				}

			}
			else if (Xb < 100 & Yb <= 35) {
				switch (poste) {
					case 1:
						a = 71;
						break;
					case 2:
						a = 126;
						break;
					case 3:
						a = 33;
						break;
					case 4:
						a = 145;
						break;
					case 5:
						a = 93;
						break;
				}

			}
			else if (Xb < 100 & Yb > 35 & Yb <= 63) {
				switch (poste) {
					case 1:
						a = 88;
						break;
					case 2:
						a = 145;
						break;
					case 3:
						a = 61;
						break;
					case 4:
						a = 167;
						break;
					case 5:
						a = 116;
						break;
				}

			}
			else if (Xb < 152 & Xb >= 100 & Yb > 63 & Yb <= 115) {
				switch (poste) {
					case 1:
						a = 91;
						break;
					case 2:
						a = 141;
						break;
					case 3:
						a = 74;
						break;
					case 4:
						a = 170;
						break;
					case 5:
						a = 125;
						break;
				}


			}
			else if (Xb < 152 & Xb >= 100 & Yb > 160 & Yb <= 195) {
				switch (poste) {
					case 1:
						a = 138;
						break;
					case 2:
						a = 185;
						break;
					case 3:
						a = 84;
						break;
					case 4:
						a = 175;
						break;
					case 5:
						a = 129;
						break;
				}
			}


			else if (Xb < 100 & Yb > 63 & Yb <= 140) {
				switch (poste) {
					case 1:
						a = 111;
						break;
					case 2:
						a = 158;
						break;
					case 3:
						a = 93;
						break;
					case 4:
						a = 165;
						break;
					case 5:
						a = 130;
						break;
				}

			}
			else if (Xb < 100 & Yb > 140 & Yb <= 195) {
				switch (poste) {
					case 1:
						a = 120;
						break;
					case 2:
						a = 165;
						break;
					case 3:
						a = 92;
						break;
					case 4:
						a = 165;
						break;
					case 5:
						a = 130;
						break;
				}

			}
			else if (Xb < 152 & Xb >= 100 & Yb > 195) {
				switch (poste) {
					case 1:
						a = 132;
						break;
					case 2:
						a = 182;
						break;
					case 3:
						a = 112;
						break;
					case 4:
						a = 196;
						break;
					case 5:
						a = 153;
						break;
				}

			}
			else if (Xb < 100 & Yb > 195 & Yb <= 225) {
				switch (poste) {
					case 1:
						a = 128;
						break;
					case 2:
						a = 180;
						break;
					case 3:
						a = 108;
						break;
					case 4:
						a = 208;
						break;
					case 5:
						a = 160;
						break;
				}
			}
			else if (Xb < 100 & Yb > 225) {
				switch (poste) {
					case 1:
						a = 143;
						break;
					case 2:
						a = 192;
						break;
					case 3:
						a = 115;
						break;
					case 4:
						a = 219;
						break;
					case 5:
						a = 169;
						break;
				}
			}
			return a;
		}


		/// <summary>
		/// Returns the x of defender poste 1 to 5 in the 3-2 zone, 0 for any other poste. The
		/// branch order matches the 2-3 tables except that the middle band for Xb 100 to 151 starts
		/// above Yb 155.
		/// </summary>
		private int Zone_3_2_x(int poste, int Xb, int Yb)
		{
			// Kept when no branch matches, which for this table means Xb 100 to 151 with Yb 116 to
			// 155.
			int a = 0;
			switch (poste) {
				case 1:
					a = 109;
					break;
				case 2:
					a = 100;
					break;
				case 3:
					a = 100;
					break;
				case 4:
					a = 42;
					break;
				case 5:
					a = 42;
					break;
			}

			if (Xb >= 152) {
				switch (poste) {
					case 1:
						a = 109;
						break;
					case 2:
						a = 100;
						break;
					case 3:
						a = 99;
						break;
					case 4:
						a = 42;
						break;
					case 5:
						a = 42;
						break;
				}

			}
			else if (Xb < 152 & Xb >= 98 & Yb <= 63) {
				switch (poste) {
					case 1:
						a = 106;
						break;
					case 2:
						a = 92;
						break;
					case 3:
						a = 92;
						break;
					case 4:
						a = 51;
						break;
					case 5:
						a = 36;
						break;
				}

			}
			else if (Xb < 100 & Yb <= 35) {
				switch (poste) {
					case 1:
						a = 96;
						break;
					case 2:
						a = 80;
						break;
					case 3:
						a = 74;
						break;
					case 4:
						a = 38;
						break;
					case 5:
						a = 30;
						break;
				}

			}

			else if (Xb < 100 & Yb > 35 & Yb <= 63) {
				switch (poste) {
					case 1:
						a = 90;
						break;
					case 2:
						a = 85;
						break;
					case 3:
						a = 73;
						break;
					case 4:
						a = 39;
						break;
					case 5:
						a = 30;
						break;
				}

			}
			else if (Xb < 152 & Xb >= 100 & Yb > 63 & Yb <= 115) {
				switch (poste) {
					case 1:
						a = 106;
						break;
					case 2:
						a = 95;
						break;
					case 3:
						a = 85;
						break;
					case 4:
						a = 52;
						break;
					case 5:
						a = 40;
						break;
				}


			}

			else if (Xb < 152 & Xb >= 100 & Yb > 155 & Yb <= 195) {
				// Starts above Yb 155, not 160 as in the 2-3 tables. So a ball at Xb 100 to 151
				// with Yb 156 to 160 moves 3-2 defenders here but leaves 2-3 defenders at their
				// starting values.
				switch (poste) {
					case 1:
						a = 102;
						break;
					case 2:
						a = 83;
						break;
					case 3:
						a = 99;
						break;
					case 4:
						a = 42;
						break;
					case 5:
						a = 59;
						break;
				}
			}


			else if (Xb < 100 & Yb > 63 & Yb <= 140) {
				switch (poste) {
					case 1:
						a = 79;
						break;
					case 2:
						a = 91;
						break;
					case 3:
						a = 74;
						break;
					case 4:
						a = 48;
						break;
					case 5:
						a = 42;
						break;
				}

			}
			else if (Xb < 100 & Yb > 140 & Yb <= 195) {
				switch (poste) {
					case 1:
						a = 85;
						break;
					case 2:
						a = 70;
						break;
					case 3:
						a = 89;
						break;
					case 4:
						a = 40;
						break;
					case 5:
						a = 51;
						break;
				}

			}
			else if (Xb < 152 & Xb >= 100 & Yb > 195) {
				switch (poste) {
					case 1:
						a = 93;
						break;
					case 2:
						a = 90;
						break;
					case 3:
						a = 51;
						break;
					case 4:
						a = 45;
						break;
					case 5:
						a = 53;
						break;
				}

			}

			else if (Xb < 100 & Yb > 195 & Yb <= 225) {
				switch (poste) {
					case 1:
						a = 90;
						break;
					case 2:
						a = 73;
						break;
					case 3:
						a = 85;
						break;
					case 4:
						a = 30;
						break;
					case 5:
						a = 39;
						break;
				}
			}

			else if (Xb < 100 & Yb > 225) {
				switch (poste) {
					case 1:
						a = 96;
						break;
					case 2:
						a = 74;
						break;
					case 3:
						a = 80;
						break;
					case 4:
						a = 30;
						break;
					case 5:
						a = 38;
						break;
				}
			}
			return a;
		}
		/// <summary>
		/// Returns the y paired with Zone_3_2_x, with the same conditions in the same order, so x
		/// and y of a poste always come from one ball region.
		/// </summary>
		private int Zone_3_2_y(int poste, int Xb, int Yb)
		{
			int a = 0;
			switch (poste) {
				case 1:
					a = 128;
					break;
				case 2:
					a = 189;
					break;
				case 3:
					a = 68;
					break;
				case 4:
					a = 159;
					break;
				case 5:
					a = 101;
					break;
			}

			// For Xb 152 and up the values equal the starting ones. That side of the court and the
			// unmatched Yb 116 to 155 band give the same layout.
			if (Xb >= 152) {
				switch (poste) {
					case 1:
						a = 128;
						break;
					case 2:
						a = 189;
						break;
					case 3:
						a = 68;
						break;
					case 4:
						a = 159;
						break;
					case 5:
						a = 101;
						break;
				}

			}
			else if (Xb < 152 & Xb >= 98 & Yb <= 63) {
				switch (poste) {
					case 1:
						a = 110;
						break;
					case 2:
						a = 158;
						break;
					case 3:
						a = 57;
						break;
					case 4:
						a = 128;
						break;
					case 5:
						a = 83;
						break;
				}

			}
			else if (Xb < 100 & Yb <= 35) {
				switch (poste) {
					case 1:
						a = 115;
						break;
					case 2:
						a = 163;
						break;
					case 3:
						a = 66;
						break;
					case 4:
						a = 99;
						break;
					case 5:
						a = 37;
						break;
				}

			}

			else if (Xb < 100 & Yb > 35 & Yb <= 63) {
				switch (poste) {
					case 1:
						a = 124;
						break;
					case 2:
						a = 176;
						break;
					case 3:
						a = 82;
						break;
					case 4:
						a = 120;
						break;
					case 5:
						a = 59;
						break;
				}

			}
			else if (Xb < 152 & Xb >= 100 & Yb > 63 & Yb <= 115) {
				switch (poste) {
					case 1:
						a = 116;
						break;
					case 2:
						a = 168;
						break;
					case 3:
						a = 71;
						break;
					case 4:
						a = 147;
						break;
					case 5:
						a = 98;
						break;
				}


			}
			else if (Xb < 152 & Xb >= 100 & Yb > 155 & Yb <= 195) {
				switch (poste) {
					case 1:
						a = 146;
						break;
					case 2:
						a = 190;
						break;
					case 3:
						a = 93;
						break;
					case 4:
						a = 164;
						break;
					case 5:
						a = 116;
						break;
				}
			}


			else if (Xb < 100 & Yb > 63 & Yb <= 140) {
				switch (poste) {
					case 1:
						a = 109;
						break;
					case 2:
						a = 158;
						break;
					case 3:
						a = 72;
						break;
					case 4:
						a = 152;
						break;
					case 5:
						a = 101;
						break;
				}

			}
			else if (Xb < 100 & Yb > 140 & Yb <= 195) {
				switch (poste) {
					case 1:
						a = 158;
						break;
					case 2:
						a = 185;
						break;
					case 3:
						a = 107;
						break;
					case 4:
						a = 163;
						break;
					case 5:
						a = 115;
						break;
				}

			}
			else if (Xb < 152 & Xb >= 100 & Yb > 195) {
				switch (poste) {
					case 1:
						a = 173;
						break;
					case 2:
						a = 205;
						break;
					case 3:
						a = 125;
						break;
					case 4:
						a = 167;
						break;
					case 5:
						a = 123;
						break;
				}

			}
			else if (Xb < 100 & Yb > 195 & Yb <= 225) {
				switch (poste) {
					case 1:
						a = 142;
						break;
					case 2:
						a = 186;
						break;
					case 3:
						a = 100;
						break;
					case 4:
						a = 195;
						break;
					case 5:
						a = 141;
						break;
				}
			}
			else if (Xb < 100 & Yb > 225) {
				switch (poste) {
					case 1:
						a = 165;
						break;
					case 2:
						a = 206;
						break;
					case 3:
						a = 107;
						break;
					case 4:
						a = 214;
						break;
					case 5:
						a = 158;
						break;
				}
			}
			return a;
		}

		/// <summary>
		/// Press positions reuse the 2-3 tables, so any change there also moves the press
		/// defenders.
		/// </summary>
		private int ZonePress_x(int poste, int Xb, int Yb)
		{
			return Zone_2_3_x(poste, Xb, Yb);
		}
		private int ZonePress_y(int poste, int Xb, int Yb)
		{
			return Zone_2_3_y(poste, Xb, Yb);
		}



		/// <summary>
		/// Returns the x of defender poste 1 to 5 in the 1-3-1 zone, 0 for any other poste. Its
		/// conditions follow the 3-2 tables, including the middle band above Yb 155.
		/// </summary>
		private int Zone_1_3_1_x(int poste, int Xb, int Yb)
		{
			// Kept for Xb 100 to 151 with Yb 116 to 155, the one region no branch covers.
			int a = 0;
			switch (poste) {
				case 1:
					a = 124;
					break;
				case 2:
					a = 82;
					break;
				case 3:
					a = 80;
					break;
				case 4:
					a = 81;
					break;
				case 5:
					a = 39;
					break;
			}

			if (Xb >= 152) {
				switch (poste) {
					case 1:
						a = 129;
						break;
					case 2:
						a = 85;
						break;
					case 3:
						a = 83;
						break;
					case 4:
						a = 81;
						break;
					case 5:
						a = 43;
						break;
				}

			}
			else if (Xb < 152 & Xb >= 98 & Yb <= 63) {
				switch (poste) {
					case 1:
						a = 116;
						break;
					case 2:
						a = 67;
						break;
					case 3:
						a = 92;
						break;
					case 4:
						a = 69;
						break;
					case 5:
						a = 32;
						break;
				}

			}
			else if (Xb < 100 & Yb <= 35) {
				switch (poste) {
					case 1:
						a = 107;
						break;
					case 2:
						a = 61;
						break;
					case 3:
						a = 66;
						break;
					case 4:
						a = 29;
						break;
					case 5:
						a = 56;
						break;
				}

			}

			else if (Xb < 100 & Yb > 35 & Yb <= 63) {
				switch (poste) {
					case 1:
						a = 97;
						break;
					case 2:
						a = 54;
						break;
					case 3:
						a = 86;
						break;
					case 4:
						a = 68;
						break;
					case 5:
						a = 38;
						break;
				}

			}
			else if (Xb < 152 & Xb >= 100 & Yb > 63 & Yb <= 115) {
				switch (poste) {
					case 1:
						a = 102;
						break;
					case 2:
						a = 45;
						break;
					case 3:
						a = 89;
						break;
					case 4:
						a = 66;
						break;
					case 5:
						a = 36;
						break;
				}


			}
			else if (Xb < 152 & Xb >= 100 & Yb > 155 & Yb <= 195) {
				switch (poste) {
					case 1:
						a = 102;
						break;
					case 2:
						a = 81;
						break;
					case 3:
						a = 40;
						break;
					case 4:
						a = 62;
						break;
					case 5:
						a = 27;
						break;
				}
			}


			else if (Xb < 100 & Yb > 63 & Yb <= 140) {
				switch (poste) {
					case 1:
						a = 86;
						break;
					case 2:
						a = 54;
						break;
					case 3:
						a = 60;
						break;
					case 4:
						a = 55;
						break;
					case 5:
						a = 28;
						break;
				}

			}
			else if (Xb < 100 & Yb > 140 & Yb <= 195) {
				switch (poste) {
					case 1:
						a = 86;
						break;
					case 2:
						a = 68;
						break;
					case 3:
						a = 39;
						break;
					case 4:
						a = 52;
						break;
					case 5:
						a = 26;
						break;
				}

			}
			else if (Xb < 152 & Xb >= 100 & Yb > 195) {
				switch (poste) {
					case 1:
						a = 102;
						break;
					case 2:
						a = 71;
						break;
					case 3:
						a = 48;
						break;
					case 4:
						a = 60;
						break;
					case 5:
						a = 26;
						break;
				}

			}

			else if (Xb < 100 & Yb > 195 & Yb <= 225) {
				switch (poste) {
					case 1:
						a = 97;
						break;
					case 2:
						a = 63;
						break;
					case 3:
						a = 49;
						break;
					case 4:
						a = 61;
						break;
					case 5:
						a = 27;
						break;
				}
			}

			else if (Xb < 100 & Yb > 225) {
				switch (poste) {
					case 1:
						a = 101;
						break;
					case 2:
						a = 57;
						break;
					case 3:
						a = 48;
						break;
					case 4:
						a = 61;
						break;
					case 5:
						a = 27;
						break;
				}
			}
			return a;
		}

		/// <summary>
		/// Returns the y paired with Zone_1_3_1_x, with the same conditions in the same order. For
		/// Xb 152 and up it keeps the starting values, the same as when no branch matches.
		/// </summary>
		private int Zone_1_3_1_y(int poste, int Xb, int Yb)
		{
			int a = 0;
			switch (poste) {
				case 1:
					a = 127;
					break;
				case 2:
					a = 176;
					break;
				case 3:
					a = 73;
					break;
				case 4:
					a = 124;
					break;
				case 5:
					a = 128;
					break;
			}

			if (Xb >= 152) {
				switch (poste) {
					case 1:
						a = 127;
						break;
					case 2:
						a = 176;
						break;
					case 3:
						a = 73;
						break;
					case 4:
						a = 124;
						break;
					case 5:
						a = 128;
						break;
				}


			}
			else if (Xb < 152 & Xb >= 98 & Yb <= 63) {
				switch (poste) {
					case 1:
						a = 115;
						break;
					case 2:
						a = 135;
						break;
					case 3:
						a = 56;
						break;
					case 4:
						a = 95;
						break;
					case 5:
						a = 75;
						break;
				}

			}
			else if (Xb < 100 & Yb <= 35) {
				switch (poste) {
					case 1:
						a = 105;
						break;
					case 2:
						a = 130;
						break;
					case 3:
						a = 82;
						break;
					case 4:
						a = 77;
						break;
					case 5:
						a = 38;
						break;
				}

			}

			else if (Xb < 100 & Yb > 35 & Yb <= 63) {
				switch (poste) {
					case 1:
						a = 117;
						break;
					case 2:
						a = 125;
						break;
					case 3:
						a = 42;
						break;
					case 4:
						a = 78;
						break;
					case 5:
						a = 76;
						break;
				}

			}
			else if (Xb < 152 & Xb >= 100 & Yb > 63 & Yb <= 115) {
				switch (poste) {
					case 1:
						a = 127;
						break;
					case 2:
						a = 144;
						break;
					case 3:
						a = 70;
						break;
					case 4:
						a = 104;
						break;
					case 5:
						a = 87;
						break;
				}


			}

			else if (Xb < 152 & Xb >= 100 & Yb > 155 & Yb <= 195) {
				switch (poste) {
					case 1:
						a = 126;
						break;
					case 2:
						a = 188;
						break;
					case 3:
						a = 105;
						break;
					case 4:
						a = 147;
						break;
					case 5:
						a = 169;
						break;
				}
			}


			else if (Xb < 100 & Yb > 63 & Yb <= 140) {
				switch (poste) {
					case 1:
						a = 122;
						break;
					case 2:
						a = 158;
						break;
					case 3:
						a = 88;
						break;
					case 4:
						a = 120;
						break;
					case 5:
						a = 105;
						break;
				}

			}
			else if (Xb < 100 & Yb > 140 & Yb <= 195) {
				switch (poste) {
					case 1:
						a = 124;
						break;
					case 2:
						a = 167;
						break;
					case 3:
						a = 103;
						break;
					case 4:
						a = 141;
						break;
					case 5:
						a = 160;
						break;
				}

			}
			else if (Xb < 152 & Xb >= 100 & Yb > 195) {
				switch (poste) {
					case 1:
						a = 146;
						break;
					case 2:
						a = 193;
						break;
					case 3:
						a = 114;
						break;
					case 4:
						a = 154;
						break;
					case 5:
						a = 160;
						break;
				}

			}
			else if (Xb < 100 & Yb > 195 & Yb <= 225) {
				switch (poste) {
					case 1:
						a = 145;
						break;
					case 2:
						a = 189;
						break;
					case 3:
						a = 115;
						break;
					case 4:
						a = 156;
						break;
					case 5:
						a = 170;
						break;
				}
			}
			else if (Xb < 100 & Yb > 225) {
				switch (poste) {
					case 1:
						a = 160;
						break;
					case 2:
						a = 202;
						break;
					case 3:
						a = 116;
						break;
					case 4:
						a = 165;
						break;
					case 5:
						a = 170;
						break;
				}
			}
			return a;
		}

		/// <summary>
		/// Ball size for x, from a downward parabola rounded to a whole number.
		/// </summary>
		private int Taille_Balle(int x)
		{
			double Zr;
			// Worked values: x 0 gives 11.412, so 11; x 50 gives 19.657, so 20; x 100 gives
			// 11.902, so 12. The peak is near x 51, at about 19.66. The result passes zero near x
			// 129 and is negative from x 131, e.g. -0.941, so -1.
			Zr = (-0.0032 * x * x) + (0.3249 * x) + 11.412;
			// Math.Round with no mode rounds a midpoint to the even neighbour, so a value of
			// exactly 12.5 would give 12.
			return Convert.ToInt32(Math.Round(Zr, 0));
		}
		#endregion
	}
}
