/*
 * Runs a compaction pass through Compactor when btnCompact is clicked, and does nothing if
 * Compactor is null. The checkbox and radio-button state, as tested through the SelfInstanceHolder
 * helpers, decides which messages are passed to Compactor.OpenConnection, and in a fixed order. On
 * the image path, two record sets come from Compactor.FillRecordMaps. Each row's data is decoded
 * into a bitmap, shrunk by one shared scale factor, re-encoded and sent with the row's tag. A
 * closing message and a message box end every click that has a Compactor.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace NorroRix
{
	public class frmCompactFile : Form
	{
		/// <summary>
		/// Every action of the click handler goes through this object, via OpenConnection,
		/// FillRecordMaps and NormalizeName.
		/// </summary>
		internal RecordLoader Compactor;
		private System.ComponentModel.IContainer components;
		private Label lblDescription;
		private CheckBox chkOptionOne;
		private Label lblInstructions;
		private Button btnCompact;
		private CheckBox chkOptionTwo;
		private GroupBox grpOptions;
		private RadioButton rbCompress;
		private RadioButton rbSkip;
		private RoundedButton btnHelp;
		private CheckBox chkCompactImages;

		public frmCompactFile()
		{
			this.InitializeComponent();
		}

		private void btnCompact_Click(object sender, EventArgs e)
		{
			// With no Compactor the click sends nothing and shows no message box.
			if (this.Compactor != null)
			{
				// The option-two message is sent before the option-one message; message is
				// reassigned before each later use.
				string message = StringTable.GetString(7457);
				if (SelfInstanceHolder312.rku(this.chkOptionTwo))
				{
					this.Compactor.OpenConnection(message);
				}
				message = StringTable.GetString(7390);
				if (SelfInstanceHolder312.rku(this.chkOptionOne))
				{
					this.Compactor.OpenConnection(message);
				}
				if (SelfInstanceHolder312.rku(this.chkCompactImages))
				{
					// If rbSkip is chosen, images are not touched and only this one message is
					// sent.
					if (SelfInstanceHolder436.ruj(this.rbSkip))
					{
						message = StringTable.GetString(7347);
						this.Compactor.OpenConnection(message);
					}
					else
					{
						ArrayList records = ListFactory2.qcv();
						// records is passed by ref and filled here; the loop runs only when
						// FillRecordMaps returns true.
						if (this.Compactor.FillRecordMaps(ref records, StringTable.GetString(7320), StringTable.GetString(7305), "", ConstantProvider.ohc(1) != 0))
						{
							// Rows are read from index ConstantProvider.ohc(1), stepping by
							// ConstantProvider.ohc(3), up to the list count.
							for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(records); i = checked(i + ConstantProvider.ohc(3)))
							{
								Hashtable row = (Hashtable)ListAccess.qdb(records, i);
								string tag = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(7226)));
								string data = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(7214)));
								try
								{
									// Rows whose data is no longer than ConstantProvider.ohc(4)
									// characters are skipped with no message.
									if (StringLength.oox(data) > ConstantProvider.ohc(4))
									{
										_ = new byte[StringLength.oox(data)];
										// The text is passed through Compactor.NormalizeName and
										// SelfInstanceHolder004.qmz before being read as a bitmap
										// from memory.
										using (MemoryStream source = MemoryStreamFactory.opv(SelfInstanceHolder004.qmz(this.Compactor.NormalizeName(data))))
										using (Bitmap picture = (Bitmap)SelfInstanceHolder077.qsp(source))
										if (SelfInstanceHolder437.rul(picture) > ConstantProvider.ohc(49))
										{
											// Only pictures for which SelfInstanceHolder437.rul
											// exceeds ConstantProvider.ohc(49) reach this point;
											// others are left as they are and nothing is sent for
											// them.
											float maxWidth = ConstantProvider.ohe(150);
											float maxHeight = ConstantProvider.ohe(151);
											// Both sides are multiplied by this one factor, so the
											// proportions are kept. For example, a factor of 0.5
											// turns 800 by 600 into 400 by 300.
											float scale = SelfInstanceHolder439.rup(maxWidth / SelfInstanceHolder438.run(picture), maxHeight / SelfInstanceHolder437.rul(picture));
											// The casts truncate toward zero, and a result outside
											// the int range throws OverflowException, which the
											// catch below handles.
											int width = checked((int)(SelfInstanceHolder438.run(picture) * scale));
											int height = checked((int)(SelfInstanceHolder437.rul(picture) * scale));
											using (Bitmap resized = SelfInstanceHolder440.rur(picture, new Size(width, height)))
											using (MemoryStream stream = lx.ort())
											{
												SelfInstanceHolder442.ruv(resized, stream, SelfInstanceHolder441.rut());
												// The re-encoded stream replaces data, so the
												// message carries the resized image and not the
												// original text.
												data = bh.dlv(stream);
												message = FormatJoiner.phc(StringTable.GetString(7195), data, StringTable.GetString(5098), tag);
												this.Compactor.OpenConnection(message);
												// Bitmaps are released here. When an exception is
												// thrown the using blocks release them.
												SelfInstanceHolder443.rux(resized);
												SelfInstanceHolder443.rux(picture);
											}
										}
									}
								}
								catch (Exception ex)
								{
									// Only exceptions whose formatted text matches string 5056
									// send a message naming the tag. Any other failure is dropped
									// silently and the loop moves to the next row.
									if (StringEquality.pmg(ExceptionFormatter.qbt(ex), StringTable.GetString(5056)))
									{
										message = StringAppender.ovq(StringTable.GetString(4996), tag);
										this.Compactor.OpenConnection(message);
									}
								}
							}
						}
						// This second pass repeats the first with other string ids and reuses the
						// same records list, which FillRecordMaps fills again.
						if (this.Compactor.FillRecordMaps(ref records, StringTable.GetString(4923), StringTable.GetString(7305), "", ConstantProvider.ohc(1) != 0))
						{
							for (int j = ConstantProvider.ohc(1); j < ListCounter.qdr(records); j = checked(j + ConstantProvider.ohc(3)))
							{
								Hashtable row = (Hashtable)ListAccess.qdb(records, j);
								string tag = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(7226)));
								string data = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(7214)));
								try
								{
									if (StringLength.oox(data) > ConstantProvider.ohc(4))
									{
										_ = new byte[StringLength.oox(data)];
										using (MemoryStream source = MemoryStreamFactory.opv(SelfInstanceHolder004.qmz(this.Compactor.NormalizeName(data))))
										using (Bitmap picture = (Bitmap)SelfInstanceHolder077.qsp(source))
										if (SelfInstanceHolder437.rul(picture) > ConstantProvider.ohc(49))
										{
											float maxWidth = ConstantProvider.ohe(150);
											float maxHeight = ConstantProvider.ohe(151);
											float scale = SelfInstanceHolder439.rup(maxWidth / SelfInstanceHolder438.run(picture), maxHeight / SelfInstanceHolder437.rul(picture));
											int width = checked((int)(SelfInstanceHolder438.run(picture) * scale));
											int height = checked((int)(SelfInstanceHolder437.rul(picture) * scale));
											using (Bitmap resized = SelfInstanceHolder440.rur(picture, new Size(width, height)))
											using (MemoryStream stream = lx.ort())
											{
												SelfInstanceHolder442.ruv(resized, stream, SelfInstanceHolder441.rut());
												data = bh.dlv(stream);
												message = FormatJoiner.phc(StringTable.GetString(4894), data, StringTable.GetString(5098), tag);
												this.Compactor.OpenConnection(message);
												SelfInstanceHolder443.rux(resized);
												SelfInstanceHolder443.rux(picture);
											}
										}
									}
								}
								catch (Exception ex)
								{
									if (StringEquality.pmg(ExceptionFormatter.qbt(ex), StringTable.GetString(5056)))
									{
										message = StringAppender.ovq(StringTable.GetString(4825), tag);
										this.Compactor.OpenConnection(message);
									}
								}
							}
						}
					}
				}
				// Sent on every click with a Compactor, whatever options are set.
				message = StringTable.GetString(4753);
				this.Compactor.OpenConnection(message);
				MessageDisplay.qef(StringTable.GetString(4746), StringTable.GetString(4667), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(171));
			}
		}

		/// <summary>
		/// Shows a fixed help text and nothing more.
		/// </summary>
		private void btnHelp_Click(object sender, EventArgs e)
		{
			MessageDisplay.qef(StringTable.GetString(4452), StringTable.GetString(4160), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(171));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				DisposeHelper.ont(this.components);
			}
			// Called whether or not disposing is true.
			SelfInstanceHolder333.rmk(this, disposing);
		}

		/// <summary>
		/// Builds the controls, puts rbCompress, rbSkip and btnHelp inside grpOptions, and wires
		/// both click handlers. Because the two radio buttons share a container, WinForms lets only
		/// one of them be checked at a time.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblDescription = SelfInstanceHolder336.rmq();
			this.chkOptionOne = SelfInstanceHolder338.rmu();
			this.lblInstructions = SelfInstanceHolder336.rmq();
			this.btnCompact = SelfInstanceHolder337.rms();
			this.chkOptionTwo = SelfInstanceHolder338.rmu();
			this.grpOptions = SelfInstanceHolder339.rmw();
			this.rbCompress = SelfInstanceHolder444.ruz();
			this.rbSkip = SelfInstanceHolder444.ruz();
			this.btnHelp = new RoundedButton();
			this.chkCompactImages = SelfInstanceHolder338.rmu();
			SelfInstanceHolder344.rng(this.grpOptions);
			SelfInstanceHolder345.rni(this);

			SelfInstanceHolder347.rnm(this.lblDescription, new Point(ConstantProvider.ohc(21), ConstantProvider.ohc(21)));
			SelfInstanceHolder348.rno(this.lblDescription, StringTable.GetString(5899));
			SelfInstanceHolder349.rnq(this.lblDescription, new Size(ConstantProvider.ohc(230), ConstantProvider.ohc(124)));
			SelfInstanceHolder350.rns(this.lblDescription, ConstantProvider.ohc(1));
			SelfInstanceHolder302.rka(this.lblDescription, StringTable.GetString(6008));

			SelfInstanceHolder354.roa(this.chkOptionOne, ConstantProvider.ohc(3) != 0);
			SelfInstanceHolder347.rnm(this.chkOptionOne, new Point(ConstantProvider.ohc(14), ConstantProvider.ohc(44)));
			SelfInstanceHolder348.rno(this.chkOptionOne, StringTable.GetString(5929));
			SelfInstanceHolder349.rnq(this.chkOptionOne, new Size(ConstantProvider.ohc(195), ConstantProvider.ohc(117)));
			SelfInstanceHolder350.rns(this.chkOptionOne, ConstantProvider.ohc(3));
			SelfInstanceHolder302.rka(this.chkOptionOne, StringTable.GetString(4104));
			SelfInstanceHolder357.rog(this.chkOptionOne, ConstantProvider.ohc(3) != 0);

			SelfInstanceHolder354.roa(this.lblInstructions, ConstantProvider.ohc(3) != 0);
			SelfInstanceHolder347.rnm(this.lblInstructions, new Point(ConstantProvider.ohc(14), ConstantProvider.ohc(37)));
			SelfInstanceHolder348.rno(this.lblInstructions, StringTable.GetString(5752));
			SelfInstanceHolder349.rnq(this.lblInstructions, new Size(ConstantProvider.ohc(231), ConstantProvider.ohc(21)));
			SelfInstanceHolder350.rns(this.lblInstructions, ConstantProvider.ohc(2));
			SelfInstanceHolder302.rka(this.lblInstructions, StringTable.GetString(5743));

			SelfInstanceHolder347.rnm(this.btnCompact, new Point(ConstantProvider.ohc(24), ConstantProvider.ohc(232)));
			SelfInstanceHolder348.rno(this.btnCompact, StringTable.GetString(5654));
			SelfInstanceHolder349.rnq(this.btnCompact, new Size(ConstantProvider.ohc(144), ConstantProvider.ohc(95)));
			SelfInstanceHolder350.rns(this.btnCompact, ConstantProvider.ohc(12));
			SelfInstanceHolder302.rka(this.btnCompact, StringTable.GetString(5635));
			SelfInstanceHolder357.rog(this.btnCompact, ConstantProvider.ohc(3) != 0);
			SelfInstanceHolder358.roi(this.btnCompact, new EventHandler(this.btnCompact_Click));

			SelfInstanceHolder354.roa(this.chkOptionTwo, ConstantProvider.ohc(3) != 0);
			SelfInstanceHolder347.rnm(this.chkOptionTwo, new Point(ConstantProvider.ohc(14), ConstantProvider.ohc(164)));
			SelfInstanceHolder348.rno(this.chkOptionTwo, StringTable.GetString(6072));
			SelfInstanceHolder349.rnq(this.chkOptionTwo, new Size(ConstantProvider.ohc(233), ConstantProvider.ohc(117)));
			SelfInstanceHolder350.rns(this.chkOptionTwo, ConstantProvider.ohc(3));
			SelfInstanceHolder302.rka(this.chkOptionTwo, StringTable.GetString(6037));
			SelfInstanceHolder357.rog(this.chkOptionTwo, ConstantProvider.ohc(3) != 0);

			SelfInstanceHolder364.rou(SelfInstanceHolder363.ros(this.grpOptions), this.btnHelp);
			SelfInstanceHolder364.rou(SelfInstanceHolder363.ros(this.grpOptions), this.rbCompress);
			SelfInstanceHolder364.rou(SelfInstanceHolder363.ros(this.grpOptions), this.rbSkip);
			SelfInstanceHolder347.rnm(this.grpOptions, new Point(ConstantProvider.ohc(55), ConstantProvider.ohc(234)));
			SelfInstanceHolder348.rno(this.grpOptions, StringTable.GetString(5589));
			SelfInstanceHolder349.rnq(this.grpOptions, new Size(ConstantProvider.ohc(56), ConstantProvider.ohc(104)));
			SelfInstanceHolder350.rns(this.grpOptions, ConstantProvider.ohc(13));
			SelfInstanceHolder365.rox(this.grpOptions, ConstantProvider.ohc(1) != 0);

			SelfInstanceHolder354.roa(this.rbCompress, ConstantProvider.ohc(3) != 0);
			SelfInstanceHolder445.rvb(this.rbCompress, ConstantProvider.ohc(3) != 0);
			SelfInstanceHolder347.rnm(this.rbCompress, new Point(ConstantProvider.ohc(18), ConstantProvider.ohc(42)));
			SelfInstanceHolder348.rno(this.rbCompress, StringTable.GetString(5570));
			SelfInstanceHolder349.rnq(this.rbCompress, new Size(ConstantProvider.ohc(147), ConstantProvider.ohc(117)));
			SelfInstanceHolder350.rns(this.rbCompress, ConstantProvider.ohc(1));
			SelfInstanceHolder446.rvd(this.rbCompress, ConstantProvider.ohc(3) != 0);
			SelfInstanceHolder302.rka(this.rbCompress, StringTable.GetString(5627));
			SelfInstanceHolder357.rog(this.rbCompress, ConstantProvider.ohc(3) != 0);

			SelfInstanceHolder354.roa(this.rbSkip, ConstantProvider.ohc(3) != 0);
			SelfInstanceHolder347.rnm(this.rbSkip, new Point(ConstantProvider.ohc(18), ConstantProvider.ohc(94)));
			SelfInstanceHolder348.rno(this.rbSkip, StringTable.GetString(5702));
			SelfInstanceHolder349.rnq(this.rbSkip, new Size(ConstantProvider.ohc(235), ConstantProvider.ohc(117)));
			SelfInstanceHolder350.rns(this.rbSkip, ConstantProvider.ohc(1));
			SelfInstanceHolder302.rka(this.rbSkip, StringTable.GetString(5892));
			SelfInstanceHolder357.rog(this.rbSkip, ConstantProvider.ohc(3) != 0);

			SelfInstanceHolder356.roe(this.btnHelp, SelfInstanceHolder355.roc());
			SelfInstanceHolder447.rvf(this.btnHelp, NorroRix.Properties.Resources.helpicon);
			SelfInstanceHolder448.rvh(this.btnHelp, (ImageLayout)ConstantProvider.ohc(12));
			SelfInstanceHolder450.rvl(this.btnHelp, SelfInstanceHolder449.rvj());
			SelfInstanceHolder451.rvn(this.btnHelp, (FlatStyle)ConstantProvider.ohc(1));
			SelfInstanceHolder452.rvp(this.btnHelp, SelfInstanceHolder355.roc());
			SelfInstanceHolder347.rnm(this.btnHelp, new Point(ConstantProvider.ohc(170), ConstantProvider.ohc(42)));
			SelfInstanceHolder348.rno(this.btnHelp, StringTable.GetString(4129));
			SelfInstanceHolder349.rnq(this.btnHelp, new Size(ConstantProvider.ohc(117), ConstantProvider.ohc(117)));
			SelfInstanceHolder350.rns(this.btnHelp, ConstantProvider.ohc(3));
			SelfInstanceHolder357.rog(this.btnHelp, ConstantProvider.ohc(1) != 0);
			SelfInstanceHolder358.roi(this.btnHelp, new EventHandler(this.btnHelp_Click));

			SelfInstanceHolder354.roa(this.chkCompactImages, ConstantProvider.ohc(3) != 0);
			SelfInstanceHolder347.rnm(this.chkCompactImages, new Point(ConstantProvider.ohc(14), ConstantProvider.ohc(152)));
			SelfInstanceHolder348.rno(this.chkCompactImages, StringTable.GetString(5868));
			SelfInstanceHolder349.rnq(this.chkCompactImages, new Size(ConstantProvider.ohc(236), ConstantProvider.ohc(117)));
			SelfInstanceHolder350.rns(this.chkCompactImages, ConstantProvider.ohc(3));
			SelfInstanceHolder302.rka(this.chkCompactImages, StringTable.GetString(5782));
			SelfInstanceHolder357.rog(this.chkCompactImages, ConstantProvider.ohc(3) != 0);

			SelfInstanceHolder387.rqp(this, new SizeF(ConstantProvider.ohe(19), ConstantProvider.ohe(27)));
			SelfInstanceHolder388.rqr(this, (AutoScaleMode)ConstantProvider.ohc(3));
			SelfInstanceHolder389.rqt(this, new Size(ConstantProvider.ohc(228), ConstantProvider.ohc(237)));
			SelfInstanceHolder364.rou(SelfInstanceHolder390.rqv(this), this.grpOptions);
			SelfInstanceHolder364.rou(SelfInstanceHolder390.rqv(this), this.btnCompact);
			SelfInstanceHolder364.rou(SelfInstanceHolder390.rqv(this), this.lblInstructions);
			SelfInstanceHolder364.rou(SelfInstanceHolder390.rqv(this), this.chkCompactImages);
			SelfInstanceHolder364.rou(SelfInstanceHolder390.rqv(this), this.chkOptionTwo);
			SelfInstanceHolder364.rou(SelfInstanceHolder390.rqv(this), this.chkOptionOne);
			SelfInstanceHolder364.rou(SelfInstanceHolder390.rqv(this), this.lblDescription);
			SelfInstanceHolder391.rqx(this, (FormBorderStyle)ConstantProvider.ohc(17));
			SelfInstanceHolder394.rrd(this, StringTable.GetString(6119));
			SelfInstanceHolder395.rrf(this, (FormStartPosition)ConstantProvider.ohc(3));
			SelfInstanceHolder302.rka(this, StringTable.GetString(6104));
			SelfInstanceHolder397.rrj(this.grpOptions, ConstantProvider.ohc(1) != 0);
			SelfInstanceHolder398.rrl(this.grpOptions);
			SelfInstanceHolder399.rrn(this, ConstantProvider.ohc(1) != 0);
			SelfInstanceHolder400.rrp(this);
		}
	}
}
