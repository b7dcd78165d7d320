/*
 * A form collects up to 100 numbers and shows them unsorted. On Sort, it merge-sorts them in place
 * in an unmanaged buffer and lists the result. Form1_Load must run before Add or Sort, because it
 * sets up the two pointer buffers that the click handlers and Dispose share.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace MrgSort
{
	public partial class Form1 : Form
	{
		private TextBox textBox1;

		private Button button1;

		private ListBox listBox1;
		private ListBox listBox2;
		private Label label1;
		private Label label2;
		private Button button2;
		private Button button3;
		private Label label3;
		public unsafe double* dt;
		public unsafe double* arr;
		public int size;
		private Button button4;
		private Container components;
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			bool initialized = false;
			// If InitializeComponent throws, the half-built form is disposed before the exception
			// leaves the constructor.
			try
			{
				InitializeComponent();
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
		}
		private void DisposeComponents()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
			textBox1 = new TextBox();
			button1 = new Button();
			listBox1 = new ListBox();
			listBox2 = new ListBox();
			label1 = new Label();
			label2 = new Label();
			button2 = new Button();
			button3 = new Button();
			label3 = new Label();
			button4 = new Button();
			SuspendLayout();
			//
			// textBox1
			//
			textBox1.Location = new Point(92, 12);
			textBox1.Name = "textBox1";
			textBox1.Size = new Size(98, 20);
			textBox1.TabIndex = 0;
			//
			// button1
			//
			button1.Location = new Point(209, 12);
			button1.Name = "button1";
			button1.Size = new Size(63, 23);
			button1.TabIndex = 1;
			button1.Text = "Add";
			button1.UseVisualStyleBackColor = true;
			button1.Click += new EventHandler(button1_Click);
			//
			// listBox1
			//
			listBox1.FormattingEnabled = true;
			listBox1.Location = new Point(15, 80);
			listBox1.Name = "listBox1";
			listBox1.Size = new Size(120, 186);
			listBox1.TabIndex = 2;
			//
			// listBox2
			//
			listBox2.FormattingEnabled = true;
			listBox2.Location = new Point(152, 80);
			listBox2.Name = "listBox2";
			listBox2.Size = new Size(120, 186);
			listBox2.TabIndex = 3;
			//
			// label1
			//
			label1.AutoSize = true;
			label1.Location = new Point(48, 49);
			label1.Name = "label1";
			label1.Size = new Size(60, 13);
			label1.TabIndex = 4;
			label1.Text = "Before Sort";
			//
			// label2
			//
			label2.AutoSize = true;
			label2.Location = new Point(188, 49);
			label2.Name = "label2";
			label2.Size = new Size(51, 13);
			label2.TabIndex = 5;
			label2.Text = "After Sort";
			//
			// button2
			//
			button2.Location = new Point(15, 286);
			button2.Name = "button2";
			button2.Size = new Size(75, 23);
			button2.TabIndex = 6;
			button2.Text = "Sort";
			button2.UseVisualStyleBackColor = true;
			button2.Click += new EventHandler(button2_Click);
			//
			// button3
			//
			button3.Location = new Point(105, 286);
			button3.Name = "button3";
			button3.Size = new Size(75, 23);
			button3.TabIndex = 7;
			button3.Text = "Clear";
			button3.UseVisualStyleBackColor = true;
			button3.Click += new EventHandler(button3_Click);
			//
			// label3
			//
			label3.AutoSize = true;
			label3.Location = new Point(12, 15);
			label3.Name = "label3";
			label3.Size = new Size(67, 13);
			label3.TabIndex = 8;
			label3.Text = "Enter Values";
			//
			// button4
			//
			button4.Location = new Point(197, 286);
			button4.Name = "button4";
			button4.Size = new Size(75, 23);
			button4.TabIndex = 9;
			button4.Text = "Reset";
			button4.UseVisualStyleBackColor = true;
			button4.Click += new EventHandler(button4_Click);
			//
			// Form1
			//
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
			ClientSize = new Size(284, 328);
			Controls.Add(button4);
			Controls.Add(label3);
			Controls.Add(button3);
			Controls.Add(button2);
			Controls.Add(label2);
			Controls.Add(label1);
			Controls.Add(listBox2);
			Controls.Add(listBox1);
			Controls.Add(button1);
			Controls.Add(textBox1);
			Name = "Form1";
			Text = "Merge Sort";
			Load += new EventHandler(Form1_Load);
			ResumeLayout(false);
			PerformLayout();
		}
		private unsafe void button1_Click(object sender, EventArgs e)
		{
			if (textBox1.Text == "")
			{
				global::System.Windows.Forms.MessageBox.Show("Please Enter a Value to Insert");
				return;
			}
			// size is both the count and the next free index in arr, so this check limits writes
			// to indices 0 through 99.
			if (size == 100)
			{
				global::System.Windows.Forms.MessageBox.Show("Only 100 Values can be Inserted");
				return;
			}
			double value;
			if (!double.TryParse(textBox1.Text, out value))
			{
				global::System.Windows.Forms.MessageBox.Show("Please Enter a Numeric Value");
				return;
			}
			arr[size] = value;
			size++;
			listBox1.Items.Add(textBox1.Text);
			textBox1.Text = "";
		}
		private unsafe void button2_Click(object sender, EventArgs e)
		{
			// With no values, MergeSort(0, -1) returns at once and the sorted list is only
			// cleared.
			MergeSort(0, size - 1);
			listBox2.Items.Clear();
			for (int i = 0; i < size; i++)
			{
				listBox2.Items.Add(global::System.Convert.ToString(arr[i]));
			}
		}
		/// <summary>
		/// Sorts arr[low] to arr[high] ascending, merging through dt.
		/// </summary>
		private unsafe void MergeSort(int low, int high)
		{
			if (low >= high)
			{
				return;
			}
			int mid = (low + high) / 2;
			MergeSort(low, mid);
			MergeSort(mid + 1, high);
			int i = low;
			int j = mid + 1;
			int k = low;
			while (i <= mid && j <= high)
			{
				// Taking the left value on ties keeps equal values in input order. For example,
				// merging [1,3] with [2] writes 1, 2, 3 into dt.
				dt[k++] = arr[i] <= arr[j] ? arr[i++] : arr[j++];
			}
			while (i <= mid)
			{
				dt[k++] = arr[i++];
			}
			while (j <= high)
			{
				dt[k++] = arr[j++];
			}
			// dt is only scratch space, so the merged run is copied back for the caller's next
			// merge to see it sorted.
			for (k = low; k <= high; k++)
			{
				arr[k] = dt[k];
			}
		}
		private unsafe void Form1_Load(object sender, EventArgs e)
		{
			dt = (double*)Module1.@new(800);
			arr = (double*)Module1.@new(800);
			size = 0;
		}
		private void button3_Click(object sender, EventArgs e)
		{
			// Only the lists are emptied; arr and size stay, so Sort shows every value entered
			// since the last Reset.
			listBox1.Items.Clear();
			listBox2.Items.Clear();
		}
		private void button4_Click(object sender, EventArgs e)
		{
			listBox1.Items.Clear();
			listBox2.Items.Clear();
			// With size back at zero, later adds overwrite arr from index 0.
			size = 0;
		}
		protected override unsafe void Dispose(bool disposing)
		{
			// Both buffers are released whether or not disposing is true.
			Module1.delete(dt);
			Module1.delete(arr);
			dt = null;
			arr = null;
			if (disposing)
			{
				try
				{
					DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
