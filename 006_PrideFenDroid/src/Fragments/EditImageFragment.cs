/*
 * Lets the user pick a crop rectangle over a displayed image by dragging four corner dots joined
 * by lines, then crops the full-resolution file at that rectangle and passes the bytes to the view
 * model. OnResume loads a scaled-down bitmap and starts a background task that picks the starting
 * rectangle. It then waits for a layout pass with a nonzero size, after which UpdateLayoutOneTime
 * places the dots and draws the lines on the UI thread. Dots and lines are linked through the
 * LineToDots and DotToLines maps, so moving one dot redraws only its two lines. Positions are
 * converted between view, displayed-bitmap and file coordinates using the bitmap's offset inside
 * the ImageView, read from its image matrix.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Graphics;
using Android.Hardware;
using Android.OS;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.ViewModels;
using PrideFen.Droid.Services;

namespace PrideFen.Droid.Fragments
{
	/// <summary>
	/// Re-raises each device orientation reading from OrientationEventListener as a plain .NET
	/// event, so subscribers need no subclass of their own.
	/// </summary>
	internal class OrientationListener : OrientationEventListener
	{
		public OrientationListener(Android.Content.Context context) : base(context)
		{
		}

		/// <summary>
		/// JNI handle constructor that Xamarin.Android uses when it wraps an existing Java
		/// instance.
		/// </summary>
		public OrientationListener(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
		{
		}

		public event EventHandler<int> OrientationChanged;

		/// <summary>
		/// Android reports degrees from 0 to 359, or the listener's unknown-orientation constant
		/// when the device is flat; the value is forwarded unchanged.
		/// </summary>
		public override void OnOrientationChanged(int orientation)
		{
			OrientationChanged?.Invoke(this, orientation);
		}
	}

	/// <summary>
	/// Draws a stroked rectangle for each camera-detected face, mapping the camera driver's
	/// coordinate space onto this view's size.
	/// </summary>
	public class FaceOverlayView : View
	{
		private Paint mPaint;
		private Paint mTextPaint;
		/// <summary>
		/// Rotation passed to prepareMatrix, in degrees.
		/// </summary>
		private int mDisplayOrientation;
		/// <summary>
		/// Extra rotation applied in OnDraw: the matrix is rotated by it and the canvas by its
		/// negative.
		/// </summary>
		private int mOrientation;
		private Android.Hardware.Camera.Face[] mFaces;

		private Android.Content.Context context;
		public FaceOverlayView(Android.Content.Context context) : base(context)
		{
			this.context = context;
			initialize();
		}

		private void initialize()
		{
			mPaint = new Android.Graphics.Paint();
			mPaint.AntiAlias = true;
			mPaint.Dither = true;
			mPaint.Color = new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(context, Resource.Color.carbon_lightGreen_400));
			mPaint.Alpha = 200;
			mPaint.StrokeWidth = 5;
			mPaint.SetStyle(Android.Graphics.Paint.Style.Stroke);
			mTextPaint = new Android.Graphics.Paint();
			mTextPaint.AntiAlias = true;
			mTextPaint.Dither = true;
			mTextPaint.TextSize = 30;
			mTextPaint.Color = Android.Graphics.Color.Red;
			mTextPaint.SetStyle(Android.Graphics.Paint.Style.Fill);
		}

		/// <summary>
		/// Stores the faces and invalidates, so the next OnDraw draws them; null or empty arrays
		/// draw nothing.
		/// </summary>
		public void setFaces(Android.Hardware.Camera.Face[] faces)
		{
			mFaces = faces;
			Invalidate();
		}

		/// <summary>
		/// Unlike the other setters this does not invalidate, so the new value shows only on the
		/// next redraw.
		/// </summary>
		public void setOrientation(int orientation)
		{
			mOrientation = orientation;
		}

		public void setDisplayOrientation(int displayOrientation)
		{
			mDisplayOrientation = displayOrientation;
			Invalidate();
		}

		/// <summary>
		/// Worked example: for a 1000x2000 view with no mirror and rotation 0, the driver point
		/// (-1000,-1000) scales to (-500,-1000) and then translates to (0,0), and (0,0) lands at
		/// the view centre (500,1000).
		/// </summary>
		public static void prepareMatrix(Android.Graphics.Matrix matrix, bool mirror, int displayOrientation, int viewWidth, int viewHeight)
		{
			// Need mirror for front camera.
			matrix.SetScale(mirror ? -1 : 1, 1);
			// This is the value for android.hardware.Camera.setDisplayOrientation.
			matrix.PostRotate(displayOrientation);

			// Camera driver coordinates range from (-1000, -1000) to (1000, 1000).
			// UI coordinates range from (0, 0) to (width, height).
			matrix.PostScale(viewWidth / 2000f, viewHeight / 2000f);
			matrix.PostTranslate(viewWidth / 2f, viewHeight / 2f);
		}

		protected override void OnDraw(Android.Graphics.Canvas canvas)
		{
			base.OnDraw(canvas);

			if (mFaces == null || mFaces.Length == 0)
			{
				return;
			}

			Android.Graphics.Matrix matrix = new Android.Graphics.Matrix();
			// Mirroring stays off here, so the front-camera flip in prepareMatrix is never used by
			// this view.
			bool mirror = false;
			prepareMatrix(matrix, mirror, mDisplayOrientation, canvas.Width, canvas.Height);

			// Save and Restore keep the canvas rotation from leaking into later drawing.
			canvas.Save();
			matrix.PostRotate(mOrientation);
			canvas.Rotate(-mOrientation);

			// One RectF is reused for every face; Set overwrites it before each mapping.
			RectF rectF = new RectF();
			foreach (var face in mFaces)
			{
				rectF.Set(face.Rect);
				matrix.MapRect(rectF);
				canvas.DrawRect(rectF, mPaint);
			}
			canvas.Restore();
		}
	}

	/// <summary>
	/// Crop editor screen; its ImageComponent arrives through IParameter, and its view model is the
	/// locator's EditImage instance.
	/// </summary>
	public class EditImageFragment : XFragment, IParameter
	{
		private ImageComponent _imageComponent;
		private EditImageViewModel _viewModel => __viewModel__ as EditImageViewModel;
		private object _parameter;
		private Binding _isBusyBinding;

		internal override XViewModel __viewModel__ => App.Locator.EditImage;
		/// <summary>
		/// A null value keeps the previously stored component; a non-ImageComponent value sets the
		/// component to null.
		/// </summary>
		public object Parameter
		{
			get => _parameter;
			set
			{
				_parameter = value;
				if (_parameter != null)
				{
					_imageComponent = _parameter as ImageComponent;
				}
			}
		}

		/// <summary>
		/// Scaled-down bitmap on display, loaded in OnResume and disposed in OnPause.
		/// </summary>
		private Bitmap BitmapForEdition { get; set; }
		private ImageView ImageView { get; set; }
		private RelativeLayout Layout { get; set; }
		private ImageButton CropButton { get; set; }
		private ImageButton DeleteButton { get; set; }
		private ImageButton DoneButton { get; set; }

		private ImageView[] Dots { get; set; }
		private LineView[] Lines { get; set; }
		private ProgressBar ProgressBar { get; set; }

		/// <summary>
		/// Bitmap offset inside the ImageView: Item1 is the vertical (Y) offset and Item2 the
		/// horizontal (X) offset, as GetBitmapOffset returns them.
		/// </summary>
		private Tuple<int, int> ImageViewBitmapOffset { get; set; }
		/// <summary>
		/// Line i runs from dot i to dot (i+1) mod 4, closing the four dots into a quadrilateral.
		/// </summary>
		private Dictionary<LineView, Tuple<ImageView, ImageView>> LineToDots { get; set; }
		/// <summary>
		/// Each dot maps to the line ending at it and the line starting at it.
		/// </summary>
		private Dictionary<ImageView, Tuple<LineView, LineView>> DotToLines { get; set; }

		private const int LineStrokeWith = 4;
		private const int DotsCount = 4;

		/// <summary>
		/// Background task that computes _cropRect; UpdateLayoutOneTime awaits it before placing
		/// dots.
		/// </summary>
		private Task _getCropRectTask;
		private Rect _cropRect;

		private Android.Graphics.Color LineColor = new Android.Graphics.Color(137, 137, 137);

		/// <summary>
		/// True while DoCrop is decoding and cropping; SetBusy reads it to keep the Done button
		/// shown but pressed and unclickable.
		/// </summary>
		private bool _isCropping;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View root = inflater.Inflate(Resource.Layout.DialogEditImageLayout, container, false);

			ImageView = root.FindViewById<ImageView>(Resource.Id.image_for_edit);
			Layout = root.FindViewById<RelativeLayout>(Resource.Id.place_for_image_edit);
			CropButton = root.FindViewById<ImageButton>(Resource.Id.button_crop);
			DeleteButton = root.FindViewById<ImageButton>(Resource.Id.button_delete_image_aceppt);
			DoneButton = root.FindViewById<ImageButton>(Resource.Id.action_done);
			ProgressBar = root.FindViewById<ProgressBar>(Resource.Id.Progress);

			// The Done button, not the crop button, is the one wired to cropping below.
			CropButton.Visibility = ViewStates.Gone;
			DeleteButton.Visibility = ViewStates.Invisible;
			DoneButton.Visibility = ViewStates.Invisible;

			DeleteButton.Click += DeleteButton_Click;
			DoneButton.Click += CropButton_Click;

			// Dots must exist before lines, since CreateLines builds its maps from the Dots array.
			CreateCropButtons();
			CreateLines();
			HasOptionsMenu = true;

			return root;
		}

		/// <summary>
		/// Each resume reloads the bitmap, rebinds IsBusy and restarts the start-rectangle task,
		/// undoing what OnPause released.
		/// </summary>
		public override void OnResume()
		{
			Activity.ActionBar?.SetDisplayHomeAsUpEnabled(true);

			_viewModel.Title = _imageComponent.Title ?? "";
			_isBusyBinding = this.SetBinding(() => _viewModel.IsBusy).WhenSourceChanges(() =>
			{
				SetBusy(_viewModel.IsBusy);
			});

			// Before the first layout the ImageView reports zero size, so the window size is used
			// to pick the decode size.
			int width = ImageView.Width == 0 ? this.WindowWidth() : ImageView.Width;
			int height = ImageView.Height == 0 ? this.WindowHeight() : ImageView.Height;
			Bitmap bitmap = _viewModel.ImagePath.LoadScaledDownBitmapForDisplay(width, height);
			BitmapForEdition = bitmap;
			ImageView.SetImageBitmap(bitmap);

			base.OnResume();

			// Dots are placed only after a layout pass, when Layout has real dimensions;
			// UpdateLayoutOneTime unsubscribes itself once that happens.
			Layout.LayoutChange += UpdateLayoutOneTime;
			Rect __cropRect = new Rect();

			// Runs off the UI thread; when the view model's CheckFraud returns true the starting
			// rectangle covers the whole bitmap, while any other result or an exception leaves an
			// empty rectangle.
			_getCropRectTask = Task.Factory.StartNew(() =>
			{
				try
				{
					var fraudStatus = _viewModel?.CheckFraud();
					if (fraudStatus != null && (fraudStatus.HasValue && fraudStatus.Value == true))
						__cropRect = new Android.Graphics.Rect(0, 0, bitmap.Width, bitmap.Height);
					else
						__cropRect = new Android.Graphics.Rect();
				}
				catch (Exception e)
				{
					__cropRect = new Android.Graphics.Rect();
				}
				_cropRect = __cropRect;
			});

			// Shows the progress bar until UpdateLayoutOneTime calls SetBusy(false) after the task
			// completes.
			SetBusy(true);
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			inflater.Inflate(Resource.Menu.FieldGroupTabAdapterMenu, menu);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId)
			{
				case Android.Resource.Id.Home:
					Activity.OnBackPressed();
					return true;
				case Resource.Id.action_help:
					_viewModel.ShowTutorialCommand.Execute(null);
					return true;
				default:
					return base.OnOptionsItemSelected(item);
			}
		}

		/// <summary>
		/// Releases the bitmap and detaches the binding made in OnResume, so each pause pairs with
		/// one resume.
		/// </summary>
		public override void OnPause()
		{
			base.OnPause();
			if (BitmapForEdition != null)
			{
				BitmapForEdition.Dispose();
				BitmapForEdition = null;
			}
			_isBusyBinding.Detach();
		}

		/// <summary>
		/// A configuration change resizes the layout, so dots and lines are rebuilt from scratch
		/// and placed again once the new width is laid out.
		/// </summary>
		public override void OnConfigurationChanged(Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);

			Layout.RemoveView(Layout.FindViewWithTag("DRDR"));
			Layout.RemoveView(Layout.FindViewWithTag("RECREC"));

			ClearCropDotsAndLines();
			CreateCropButtons();
			CreateLines();

			Layout.LayoutChange += LayoutOnLayoutChangeOnce;
		}

		/// <summary>
		/// Ignores layout passes that keep the same width; the first width change unsubscribes this
		/// handler and re-runs dot placement.
		/// </summary>
		private void LayoutOnLayoutChangeOnce(object sender, View.LayoutChangeEventArgs e)
		{
			int width = e.Right - e.Left;

			bool widthChanged = e.OldRight - e.OldLeft != width;
			if (widthChanged)
			{
				Layout.LayoutChange -= LayoutOnLayoutChangeOnce;
				UpdateLayoutOneTime(null, null);
			}
		}

		/// <summary>
		/// Wired to the Done button; taps are ignored while the view model is busy.
		/// </summary>
		private async void CropButton_Click(object sender, EventArgs e)
		{
			if (_viewModel.IsBusy)
			{
				return;
			}
			await DoCrop();
		}

		private async Task DoCrop()
		{
			await Task.Factory.StartNew(() =>
			{
				Rect cropRect = CropRect();
				// Gives up without cropping when the rectangle is empty or inverted, or is wider
				// or taller than the ImageView.
				if (cropRect.Left >= cropRect.Right || cropRect.Top >= cropRect.Bottom || cropRect.Right - cropRect.Left > ImageView.Width || cropRect.Bottom - cropRect.Top > ImageView.Height)
				{
					return;
				}

				_isCropping = true;
				_viewModel.IsBusy = true;
				// Size of the displayed bitmap area: the ImageView size minus the offset on both
				// sides.
				int ivWidth = ImageView.Width - ImageViewBitmapOffset.Item2 * 2;
				int ivHeight = ImageView.Height - ImageViewBitmapOffset.Item1 * 2;

				// Decodes the full-resolution file so the crop keeps original pixels rather than
				// the scaled display copy.
				using (var btmp = Android.Graphics.BitmapFactory.DecodeFile(_viewModel.ImagePath))
				{
					// Display-to-file ratio; for example, a 400 px displayed width and a 2000 px
					// file give 0.2, so a crop edge at 100 becomes 500 in the file.
					float scaleImageWidth = (float)ivWidth / btmp.Width;
					float scaleImageHeight = (float)ivHeight / btmp.Height;

					// Here width and height hold the crop origin in file pixels, and _x and _y
					// hold the crop size.
					int width = (int)(cropRect.Left / scaleImageWidth);
					int height = (int)(cropRect.Top / scaleImageHeight);
					int _x = (int)(cropRect.Width() / scaleImageWidth);
					int _y = (int)(cropRect.Height() / scaleImageHeight);

					using (Bitmap cropBtmp = Bitmap.CreateBitmap(btmp, width, height, _x, _y))
					{
						_viewModel.CropCommand.Execute(new Image() { image = cropBtmp.ToByteArray(), MimeType = "" });
					}
				}
				_isCropping = false;
			});
		}

		private void DeleteButton_Click(object sender, EventArgs e)
		{
			_viewModel.DeleteCommand.Execute(null);
		}

		private void DoneButton_Click(object sender, EventArgs e)
		{
			Activity.OnBackPressed();
		}

		/// <summary>
		/// Runs once the layout has a nonzero size; until then it stays subscribed and waits for
		/// later layout passes.
		/// </summary>
		private void UpdateLayoutOneTime(object sender, View.LayoutChangeEventArgs e)
		{
			int width = Layout.Width;
			int height = Layout.Height;

			if (width > 0 && height > 0)
			{
				Layout.LayoutChange -= UpdateLayoutOneTime;

				// Awaiting the start-rectangle task on a worker thread keeps the UI thread free;
				// view changes are then marshalled back through RunOnUiThread.
				Task.Factory.StartNew(async () =>
				{
					Rect rect = null;
					if (_getCropRectTask != null)
					{
						await _getCropRectTask;
					}
					rect = _cropRect;
					SetBusy(false);
					Activity?.RunOnUiThread(() =>
					{
						// The offset is read here because the ImageView's matrix is valid only
						// after layout, and SetPosition and the coordinate conversions depend on
						// it.
						ImageViewBitmapOffset = GetBitmapOffset(ImageView);
						PlaceDots(rect, width, height);
						SetDotsVisible(true);
						ConnectAllBefore(width, height);
					});
				});
			}
		}

		private void CreateCropButtons()
		{
			// Dots 0 to 3 are the top-left, top-right, bottom-right and bottom-left corners, in
			// the order PlaceDots uses.
			Dots = new ImageView[DotsCount];
			for (int i = 0; i < DotsCount; ++i)
			{
				var dot = new ImageView(Activity);
				dot.SetImageResource(Resource.Drawable.fixpoint2);
				dot.Left = 0;
				dot.Top = 0;
				dot.Touch += TouchMeImageViewOnTouch;

				// LayoutParameters are set after AddView, which supplies the dot's default
				// RelativeLayout parameters that are then resized.
				Layout.AddView(dot);
				float density = Activity.BaseContext.Resources.DisplayMetrics.Density;
				// 25 dp converted to pixels with rounding; at density 3 this gives 75 px.
				int sizeInPx = (int)(25 * density + 0.5f);
				dot.LayoutParameters.Width = sizeInPx;
				dot.LayoutParameters.Height = sizeInPx;
				// Kept hidden until UpdateLayoutOneTime has placed the dots.
				dot.Visibility = ViewStates.Invisible;

				Dots[i] = dot;
			}
		}

		// I. Draw lines
		// 1. Create lines
		private void CreateLines()
		{
			// Each line view spans the whole layout and draws between its start and end points, so
			// it needs no position of its own.
			Lines = new LineView[DotsCount];
			for (int i = 0; i < DotsCount; ++i)
			{
				var line = new LineView(Activity, LineColor, LineStrokeWith);
				Layout.AddView(line);
				Lines[i] = line;
			}

			// 2. Create [line-dots] structures
			LineToDots = new Dictionary<LineView, Tuple<ImageView, ImageView>>();
			for (int i = 0; i < DotsCount; ++i)
			{
				int startDotId = i;
				int endDotId = (i + 1) % DotsCount;

				var line = Lines[i];
				var startDot = Dots[startDotId];
				var endDot = Dots[endDotId];

				LineToDots.Add(line, new Tuple<ImageView, ImageView>(startDot, endDot));
			}

			// 3. Create [dots-lines] structures
			DotToLines = new Dictionary<ImageView, Tuple<LineView, LineView>>();
			for (int i = 0; i < DotsCount; ++i)
			{
				int firstId = (i - 1) % DotsCount;
				if (firstId < 0)
				{
					firstId = DotsCount + firstId;
				}
				int secondId = i;

				var dot = Dots[i];

				var first = Lines[firstId];
				var second = Lines[secondId];

				DotToLines.Add(dot, new Tuple<LineView, LineView>(first, second));
			}

			// Lines were added after the dots, so the dots are raised to stay on top and keep
			// receiving touches.
			foreach (var dot in Dots)
			{
				dot.BringToFront();
			}
		}

		/// <summary>
		/// Drags a dot: Down records the offset between the finger and the dot's margins, Move
		/// applies it, and every event redraws the dot's two lines.
		/// </summary>
		private void TouchMeImageViewOnTouch(object sender, View.TouchEventArgs touchEventArgs)
		{
			var dragImage = sender as ImageView;

			int x = (int)touchEventArgs.Event.RawX;
			int y = (int)touchEventArgs.Event.RawY;

			switch (touchEventArgs.Event.ActionMasked)
			{
				case MotionEventActions.Down:
				{
					var lParam = (RelativeLayout.LayoutParams)dragImage.LayoutParameters;
					// The offset is clamped to the ImageView's size minus the dot size.
					xDelta = Clamp(x - lParam.LeftMargin, 0, ImageView.Width - lParam.Width);
					yDelta = Clamp(y - lParam.TopMargin, 0, ImageView.Height - lParam.Height);
				}
				break;
				case MotionEventActions.Move:
					SetPosition(dragImage, x - xDelta, y - yDelta);
					break;
			}

			ConnectDot(dragImage, Layout.Width, Layout.Height);
		}

		private void ConnectAll(float width, float height)
		{
			foreach (var dot in Dots)
			{
				ConnectDot(dot, width, height);
			}
		}

		/// <summary>
		/// Redraws the two lines meeting at a dot, looking up each line's endpoints in LineToDots.
		/// </summary>
		private void ConnectDot(ImageView dot, float width, float height)
		{
			var linesToDraw = DotToLines[dot];
			var lineOne = linesToDraw.Item1;
			var lineTwo = linesToDraw.Item2;

			var dotsToDrawOne = LineToDots[lineOne];
			DrawLine(lineOne, dotsToDrawOne.Item1, dotsToDrawOne.Item2, width, height);

			var dotsToDrawTwo = LineToDots[lineTwo];
			DrawLine(lineTwo, dotsToDrawTwo.Item1, dotsToDrawTwo.Item2, width, height);
		}

		/// <summary>
		/// Uses the dots' current drawn positions (GetX/GetY) plus half their size, giving dot
		/// centres in layout coordinates.
		/// </summary>
		private void DrawLine(LineView line, ImageView prevDot, ImageView nextDot, float width, float height)
		{
			line.StartX = prevDot.GetX() + prevDot.Width / 2;
			line.StartY = prevDot.GetY() + prevDot.Height / 2;
			line.EndX = nextDot.GetX() + nextDot.Width / 2;
			line.EndY = nextDot.GetY() + nextDot.Height / 2;
			// The line view sits at the layout origin and covers width by height, so its start and
			// end coordinates match layout coordinates.
			line.SetX(0);
			line.SetY(0);
			var layoutParams2 = line.LayoutParameters;
			layoutParams2.Width = (int)width;
			layoutParams2.Height = (int)height;
			line.LayoutParameters = layoutParams2;

			line.Invalidate();
		}


		/// <summary>
		/// Same as ConnectAll but reads the dots' layout margins, which are already set by
		/// SetPosition before the layout pass moves the dots there.
		/// </summary>
		private void ConnectAllBefore(float width, float height)
		{
			foreach (var dot in Dots)
			{
				ConnectDotBefore(dot, width, height);
			}
		}

		private void ConnectDotBefore(ImageView dot, float width, float height)
		{
			var linesToDraw = DotToLines[dot];
			var lineOne = linesToDraw.Item1;
			var lineTwo = linesToDraw.Item2;

			var dotsToDrawOne = LineToDots[lineOne];
			DrawLineBefore(lineOne, dotsToDrawOne.Item1, dotsToDrawOne.Item2, width, height);

			var dotsToDrawTwo = LineToDots[lineTwo];
			DrawLineBefore(lineTwo, dotsToDrawTwo.Item1, dotsToDrawTwo.Item2, width, height);
		}

		private void DrawLineBefore(LineView line, ImageView prevDot, ImageView nextDot, float width, float height)
		{
			var layoutPrev = (RelativeLayout.LayoutParams)prevDot.LayoutParameters;
			line.StartX = layoutPrev.LeftMargin + prevDot.Width / 2;
			line.StartY = layoutPrev.TopMargin + prevDot.Height / 2;
			var layoutNext = (RelativeLayout.LayoutParams)nextDot.LayoutParameters;
			line.EndX = layoutNext.LeftMargin + nextDot.Width / 2;
			line.EndY = layoutNext.TopMargin + nextDot.Height / 2;
			line.SetX(0);
			line.SetY(0);
			var layoutParams2 = line.LayoutParameters;
			layoutParams2.Width = (int)width;
			layoutParams2.Height = (int)height;
			line.LayoutParameters = layoutParams2;

			line.Invalidate();
		}

		// 4. Method for fragment lifecycle if we need to recreate markers
		private void ClearCropDotsAndLines()
		{
			// Removes and disposes every dot and line and nulls both arrays; CreateCropButtons and
			// CreateLines must run before any dot or line is used again.
			foreach (var dot in Dots)
			{
				Layout.RemoveView(dot);
				dot.Dispose();
			}
			foreach (var line in Lines)
			{
				Layout.RemoveView(line);
				line.Dispose();
			}
			Dots = null;
			Lines = null;
		}

		// II. Setting dots to init places
		private int xDelta;
		/// <summary>
		/// xDelta and yDelta hold the finger-to-margin offset captured on touch-down and reused on
		/// each move.
		/// </summary>
		private int yDelta;

		// 1. Set dots in place
		public void PlaceDots(Rect rect, float width, float height)
		{
			// Any exception here is swallowed, leaving the dots where they were.
			try
			{
				float dotWidth = Dots[0].Width;
				float dotHeight = Dots[0].Height;

				float bitmapWidth = BitmapForEdition.Width;
				float bitmapHeight = BitmapForEdition.Height;

				// An empty rectangle, or one reaching within a dot's size of the bitmap's right
				// and bottom edges, falls back to the corners of the displayed bitmap.
				if ((rect.Top == 0 && rect.Left == 0 && rect.Right == 0 && rect.Bottom == 0) || (rect.Right >= (bitmapWidth - dotWidth) && rect.Bottom >= bitmapHeight - dotHeight))
				{
					// Right and Bottom here are the bitmap's own width and height; SetPosition
					// clamps them to the image area.
					rect = new Rect(ImageViewBitmapOffset.Item2, ImageViewBitmapOffset.Item1, BitmapForEdition.Width, BitmapForEdition.Height);

					SetPosition(Dots[0], rect.Left, rect.Top);
					SetPosition(Dots[1], rect.Right, rect.Top);
					SetPosition(Dots[2], rect.Right, rect.Bottom);
					SetPosition(Dots[3], rect.Left, rect.Bottom);

				}
				else
				{
					// Other rectangles are in bitmap pixels and are converted to view coordinates
					// first.
					rect = ConvertFromBitMapCoordinatesToImageView(rect);

					SetPosition(Dots[0], rect.Left, rect.Top);
					SetPosition(Dots[1], rect.Right, rect.Top);
					SetPosition(Dots[2], rect.Right, rect.Bottom);
					SetPosition(Dots[3], rect.Left, rect.Bottom);

				}
			}
			catch (Exception e)
			{

			}
		}

		// 2. Set dot in position
		public void SetPosition(ImageView view, float x, float y)
		{
			var layout = (RelativeLayout.LayoutParams)view.LayoutParameters;
			// A quarter of the dot width; for a 75 px dot this is 18 after integer division.
			int dotsRadius = (Dots[0].Width / 2) / 2;
			// Keeps the dot's margin between the bitmap's near edge plus dotsRadius and the
			// ImageView's far side minus the offset.
			layout.TopMargin = Clamp((int)y, ImageViewBitmapOffset.Item1 + dotsRadius, ImageView.Height - ImageViewBitmapOffset.Item1);
			layout.LeftMargin = Clamp((int)x, ImageViewBitmapOffset.Item2 + dotsRadius, ImageView.Width - ImageViewBitmapOffset.Item2);
			view.LayoutParameters = layout;
		}

		// 3. Get cropping rectangle depends on dots
		private Rect CropRect()
		{
			// Takes dot centres relative to the ImageView margins, subtracts the bitmap offset,
			// then builds a bounding box from the outer corner of each side, clamped at zero.
			var layout = (RelativeLayout.LayoutParams)ImageView.LayoutParameters;
			var t1 = new Point((int)Dots[0].GetX() + Dots[0].Width / 2 - layout.LeftMargin, (int)Dots[0].GetY() + Dots[0].Height / 2 - layout.TopMargin);
			var t2 = new Point((int)Dots[1].GetX() + Dots[1].Width / 2 - layout.RightMargin, (int)Dots[1].GetY() + Dots[1].Height / 2 - layout.TopMargin);
			var t3 = new Point((int)Dots[2].GetX() + Dots[2].Width / 2 - layout.RightMargin, (int)Dots[2].GetY() + Dots[2].Height / 2 - layout.BottomMargin);
			var t4 = new Point((int)Dots[3].GetX() + Dots[3].Width / 2 - layout.LeftMargin, (int)Dots[3].GetY() + Dots[3].Height / 2 - layout.BottomMargin);

			t1.X -= ImageViewBitmapOffset.Item2;
			t1.Y -= ImageViewBitmapOffset.Item1;
			t2.X -= ImageViewBitmapOffset.Item2;
			t2.Y -= ImageViewBitmapOffset.Item1;
			t3.X -= ImageViewBitmapOffset.Item2;
			t3.Y -= ImageViewBitmapOffset.Item1;
			t4.X -= ImageViewBitmapOffset.Item2;
			t4.Y -= ImageViewBitmapOffset.Item1;

			// Left is the smaller X of the two left dots and right the larger X of the two right
			// dots, so a skewed quadrilateral still yields its bounding box.
			int left = t1.X < t4.X ? t1.X : t4.X;
			left = left < 0 ? 0 : left;

			int top = t1.Y < t2.Y ? t1.Y : t2.Y;
			top = top < 0 ? 0 : top;

			int right = t2.X > t3.X ? t2.X : t3.X;
			right = right < 0 ? 0 : right;

			int bottom = t4.Y > t3.Y ? t4.Y : t3.Y;
			bottom = bottom < 0 ? 0 : bottom;

			return new Rect(left, top, right, bottom);
		}

		/// <summary>
		/// Returns min when value is below it, otherwise max when value is above it; if min exceeds
		/// max, min is returned.
		/// </summary>
		public static int Clamp(int value, int min, int max)
		{
			if (value < min)
			{
				return min;
			}
			if (value > max)
			{
				return max;
			}
			return value;
		}

		/// <summary>
		/// Example: an 800 px wide bitmap in a 500 px ImageView with a 50 px side offset gives a
		/// displayed width of 400 and a scale of 2, so a left edge of 200 becomes 200/2 + 50 = 150.
		/// </summary>
		private Rect ConvertFromBitMapCoordinatesToImageView(Rect rect)
		{
			float ivWidth = ImageView.Width - ImageViewBitmapOffset.Item2 * 2;
			float ivHeight = ImageView.Height - ImageViewBitmapOffset.Item1 * 2;
			float bitmapWidth = BitmapForEdition.Width;
			float bitmapHeight = BitmapForEdition.Height;

			float scaleImageWidth = bitmapWidth / ivWidth;
			float scaleImageHeight = bitmapHeight / ivHeight;

			return new Rect()
			{
				Right = (int)(rect.Right / scaleImageWidth) + ImageViewBitmapOffset.Item2,
				Left = (int)(rect.Left / scaleImageWidth) + ImageViewBitmapOffset.Item2,
				Bottom = (int)(rect.Bottom / scaleImageHeight) + ImageViewBitmapOffset.Item1,
				Top = (int)(rect.Top / scaleImageHeight) + ImageViewBitmapOffset.Item1
			};
		}

		/// <summary>
		/// May be called from worker threads, so view changes go through RunOnUiThread, and nothing
		/// happens once the fragment has no Activity.
		/// </summary>
		private void SetBusy(bool isBusy)
		{
			ViewStates btnVisibility = isBusy ? ViewStates.Invisible : ViewStates.Visible;

			Activity?.RunOnUiThread(() =>
			{
				ProgressBar.Visibility = isBusy ? ViewStates.Visible : ViewStates.Invisible;
				DeleteButton.Visibility = btnVisibility;
				// While cropping, the Done button stays visible but shows as pressed and ignores
				// taps.
				DoneButton.Visibility = _isCropping ? ViewStates.Visible : btnVisibility;
				DoneButton.Clickable = !_isCropping;
                DoneButton.Pressed = _isCropping;
            });
		}
        private void SetDotsVisible(bool visible)
		{
			foreach (var dot in Dots)
			{
				dot.Visibility = visible ? ViewStates.Visible : ViewStates.Invisible;
			}
		}

		/// <summary>
		/// Reads the translation from the ImageView's image matrix; the tuple holds the Y
		/// translation first and the X translation second.
		/// </summary>
		public static Tuple<int, int> GetBitmapOffset(ImageView img)
		{
			float[] f = new float[9];
			img.ImageMatrix.GetValues(f);

			int x = (int)f[Android.Graphics.Matrix.MtransY];
			int y = (int)f[Android.Graphics.Matrix.MtransX];

			return new Tuple<int, int>(x, y);
		}
	}

	///
	///http://stackoverflow.com/questions/28705247/draw-a-line-between-views-in-android
	///
	internal class LineView : View
	{
		/// <summary>
		/// A view that draws one straight line between public start and end points, which the
		/// fragment sets before invalidating it.
		/// </summary>
		private Color LineColor;
		private int StrokeWidth;

		private Paint paint;

		public float EndX;
		public float EndY;
		public float StartX;
		public float StartY;

		public LineView(Android.Content.Context context, Color lineColor, int strokeWidth) : base(context)
		{
			LineColor = lineColor;
			StrokeWidth = strokeWidth;
			init(context);
		}

		private void init(Android.Content.Context context)
		{
			paint = new Paint(PaintFlags.AntiAlias);
			paint.AntiAlias = true;
			paint.Color = LineColor;
			// The given stroke width is divided by the display density, so it gets thinner on
			// denser screens.
			paint.StrokeWidth = StrokeWidth / context.Resources.DisplayMetrics.Density;
		}

		protected override void OnDraw(Android.Graphics.Canvas canvas)
		{
			canvas.DrawLine(StartX, StartY, EndX, EndY, paint);
		}
	}

	/// <summary>
	/// Fills a fixed rectangle with the given colour at about half opacity.
	/// </summary>
	internal class RectView : Android.Views.View
	{
		private Rect rec;
		private Android.Graphics.Color color;

		public RectView(Android.Content.Context ctx, Rect rec, Android.Graphics.Color color) : base(ctx)
		{
			this.rec = rec;
			this.color = color;
		}

		protected override void OnDraw(Android.Graphics.Canvas canvas)
		{
			base.OnDraw(canvas);

			// A new Paint is created on every draw, and its alpha replaces the colour's own alpha.
			Paint mPaint = new Android.Graphics.Paint();
			mPaint.Color = color;
			mPaint.Alpha = 127;

			canvas.DrawRect(rec, mPaint);
		}
	}
}
