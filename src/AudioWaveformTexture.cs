using System.ComponentModel;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Renders a 2D texture that visualizes an audio clip's amplitude envelope as a vertical spike waveform,
/// uploading partial regions roughly every half second of world time while the envelope is computed.
/// </summary>
[Category(new string[] { "Assets/Procedural Textures" })]
public class AudioWaveformTexture : ProceduralTexture
{
	/// <summary>Reference to the <see cref="AudioClip" /> whose mono samples are sampled to compute per-column spike heights over time.</summary>
	public readonly AssetRef<AudioClip> Clip;

	/// <summary>Color used outside the waveform envelope (default black), converted to the texture's color profile.</summary>
	public readonly Sync<colorX> BackgroundColor;

	/// <summary>Color used inside the waveform envelope (default white), converted to the texture's color profile.</summary>
	public readonly Sync<colorX> ForegroundColor;

	private AudioX spikesClip;

	private float[] spikes;

	private AudioX _audio;

	private TimeController _time;

	private color bg;

	private color fg;

	/// <inheritdoc />
	protected override void PrepareAssetUpdateData()
	{
		_audio = Clip.Asset?.Data;
		_time = World.Time;
		bg = BackgroundColor.Value.ToProfile(Profile);
		fg = ForegroundColor.Value.ToProfile(Profile);
	}

	/// <summary>Clear cached audio and waveform state so the texture can be regenerated from a new clip.</summary>
	protected override void ClearTextureData()
	{
		_audio = null;
		spikes = null;
		spikesClip = null;
	}

	/// <summary>Compute per-column peak amplitudes from the audio clip's mono samples, uploading partial results periodically, then render the spike pattern into the 2D texture.</summary>
	protected override void UpdateTextureData(Bitmap2D tex2D)
	{
		if (_audio == null)
		{
			return;
		}
		// The envelope is recomputed only when there is no cache, the clip changed, or the texture
		// width changed; otherwise the existing columns stay as drawn.
		if (spikes == null || spikesClip != _audio || spikes.Length != tex2D.Size.x)
		{
			// Samples per column; for example 48000 samples over 1024 columns gives 46 samples per
			// column, with the remainder dropped.
			int samplesPerColumn = _audio.SampleCount / tex2D.Size.x;
			spikes = spikes.EnsureExactSize(tex2D.Size.x);
			int uploadedColumns = 0;
			// With one sample or fewer per column the clip is read resampled straight into the
			// column array instead of scanning for peaks.
			if (samplesPerColumn <= 1)
			{
				_audio.Read(spikes.AsMonoBuffer(), 0.0, (float)_audio.SampleCount / (float)spikes.Length);
			}
			else
			{
				double lastUploadTime = _time.WorldTime;
				RawValueList<float> chunkBuffer = Pool.BorrowRawValueList<float>();
				if (chunkBuffer.Capacity < 512)
				{
					chunkBuffer.Capacity = 512;
				}
				float[] elements = chunkBuffer.Elements;
				float peak = 0f;
				int filledColumns = 0;
				long readPosition = 0L;
				for (int i = 0; i < _audio.SampleCount; i++)
				{
					// Samples are read in 512-sample chunks; a new chunk is fetched whenever the
					// index wraps to a chunk start.
					int chunkOffset = i % 512;
					if (chunkOffset == 0)
					{
						readPosition += _audio.Read(elements.AsMonoBuffer(0, 512), readPosition, 1.0);
						// At most every half second of world time, and only when new columns
						// exist, the finished columns are drawn and uploaded so progress shows
						// during long clips.
						if (_time.WorldTime - lastUploadTime >= 0.5 && filledColumns > uploadedColumns)
						{
							GenerateTexture(spikes, uploadedColumns, filledColumns);
							uploadedColumns = filledColumns;
							lastUploadTime = _time.WorldTime;
						}
					}
					float amplitude = MathX.Abs(elements[chunkOffset]);
					if (amplitude > peak)
					{
						peak = amplitude;
					}
					// A column closes after every samplesPerColumn samples, storing the peak absolute amplitude
					// seen since the last column.
					if (i % samplesPerColumn == samplesPerColumn - 1)
					{
						spikes[filledColumns++] = peak;
						peak = 0f;
						if (filledColumns == spikes.Length)
						{
							// Stops once every column is filled, so trailing samples past the last
							// whole column are ignored.
							break;
						}
					}
				}
				Pool.Return(ref chunkBuffer);
			}
			// Draws and uploads the columns not yet uploaded during the scan, up to the texture
			// width.
			GenerateTexture(spikes, uploadedColumns);
			uploadHint.region = (RenderIntRect)new IntRect(0, 0, 0, 0);
		}
	}

	/// <summary>Set up default audio and color settings for the waveform texture.</summary>
	protected override void OnAwake()
	{
		base.OnAwake();
		Clip.ListenToAssetUpdates = true;
		Size.Value = new int2(1024, 128);
		Mipmaps.Value = false;
		Format.Value = TextureFormat.RGBA32;
		ForegroundColor.Value = colorX.White;
		BackgroundColor.Value = colorX.Black;
		WrapModeU.Value = TextureWrapMode.Clamp;
		WrapModeV.Value = TextureWrapMode.Clamp;
	}

	/// <summary>Draw the per-column spike waveform for the given column range, coloring pixels within each column's peak amplitude with the foreground color and the rest with the background color, then upload that region.</summary>
	private void GenerateTexture(float[] spikes, int from = 0, int to = int.MaxValue)
	{
		int x = tex2D.Size.x;
		int y = tex2D.Size.y;
		to = MathX.Min(x, to);
		TextureUploadHint hint = default(TextureUploadHint);
		for (int i = 0; i < y; i++)
		{
			for (int j = from; j < to; j++)
			{
				// Distance of the row from the vertical centre, normalized to 0 at the middle and
				// 1 at the edges; rows within the column peak get the foreground colour.
				float rowDistance = MathX.Abs(((float)i - (float)y / 2f) / ((float)y / 2f));
				tex2D.SetPixel(j, i, rowDistance > spikes[j] ? bg : fg);
			}
		}
		hint.region = (RenderIntRect)new IntRect(from, 0, to - from, y);
		// An empty range uploads nothing, so a call with from equal to to is harmless.
		if (!hint.IsEmptyRegion)
		{
			SetFromCurrentBitmap(hint);
		}
	}
}

public static partial class AudioWaveformTextureExtensions
{
    /// <summary>
    /// Gets an AudioWaveformTexture that renders the waveform of this audio clip, using a white waveform on a black background.
    /// </summary>
    /// <param name="clip">The clip to render the waveform for.</param>
    /// <returns>An AudioWaveformTexture component that will render the clip waveform.</returns>
    public static AudioWaveformTexture GetWaveformTexture(this IAssetProvider<AudioClip> clip)
    {
        return GetWaveformTexture(clip, colorX.White, colorX.Black);
    }
}
