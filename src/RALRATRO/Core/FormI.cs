/*
 * A base form that owns a components container and an ImageList loaded from the form's resources.
 * Dispose releases the container and with it the image list.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RALRATRO.Core
{
	public class FormI : Form
	{
		private System.ComponentModel.IContainer components;

		public FormI()
		{
			InitializeComponent();
		}

		#region Klassische Methoden

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Vom Windows Form Designer generierter Code

		public System.Windows.Forms.ImageList SmallImages;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormI));
			this.SmallImages = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// SmallImages
			// 
			this.SmallImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("SmallImages.ImageStream")));
			this.SmallImages.TransparentColor = System.Drawing.Color.Transparent;
			this.SmallImages.Images.SetKeyName(0, "5A.png");
			this.SmallImages.Images.SetKeyName(1, "6A.png");
			this.SmallImages.Images.SetKeyName(2, "12A.png");
			this.SmallImages.Images.SetKeyName(3, "13A.png");
			this.SmallImages.Images.SetKeyName(4, "14A.png");
			this.SmallImages.Images.SetKeyName(5, "23A.png");
			this.SmallImages.Images.SetKeyName(6, "25A.png");
			this.SmallImages.Images.SetKeyName(7, "27A.png");
			this.SmallImages.Images.SetKeyName(8, "28A.png");
			this.SmallImages.Images.SetKeyName(9, "29A.png");
			this.SmallImages.Images.SetKeyName(10, "30A.png");
			this.SmallImages.Images.SetKeyName(11, "31A.png");
			this.SmallImages.Images.SetKeyName(12, "32A.png");
			this.SmallImages.Images.SetKeyName(13, "33A.png");
			this.SmallImages.Images.SetKeyName(14, "35A.png");
			this.SmallImages.Images.SetKeyName(15, "36A.png");
			this.SmallImages.Images.SetKeyName(16, "37A.png");
			this.SmallImages.Images.SetKeyName(17, "7A.png");
			this.SmallImages.Images.SetKeyName(18, "9A.png");
			this.SmallImages.Images.SetKeyName(19, "16A.png");
			this.SmallImages.Images.SetKeyName(20, "18A.png");
			this.SmallImages.Images.SetKeyName(21, "19A.png");
			this.SmallImages.Images.SetKeyName(22, "21A.png");
			this.SmallImages.Images.SetKeyName(23, "22A.png");
			this.SmallImages.Images.SetKeyName(24, "15A.png");
			this.SmallImages.Images.SetKeyName(25, "page.png");
			// 
			// AllForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 264);
			this.Name = "AllForm";
			this.Text = "AllForm";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
