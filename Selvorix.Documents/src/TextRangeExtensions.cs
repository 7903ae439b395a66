using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Selvorix.Documents
{
	/// <summary>
	/// Extensions to the TextRange class.
	/// </summary>
	public static class TextRangeExtensions
	{
		/// <summary>
		/// Checks all items in the collection and returns true if they are all empty.
		/// </summary>
		/// <returns>True if all the ranges are empty, otherwise false.</returns>
		public static bool IsEmpty(this System.Collections.ObjectModel.Collection<TextRange> ranges)
		{
			// A null collection throws, while an empty collection counts as all empty and returns
			// true.
			if (ranges == null)
				throw new ArgumentNullException("ranges");

			foreach (var range in ranges)
			{
				if (!range.IsEmpty)
					return false;
			}

			return true;
		}

		/// <summary>
		/// Clips the input text ranges using the specified range.
		/// </summary>
		/// <param name="ranges">Text ranges.</param>
		/// <param name="clip">The range to clip.</param>
		/// <returns>True if any range was clipped, otherwise false</returns>
		public static bool Clip(this System.Collections.ObjectModel.Collection<TextRange> ranges, TextRange clip)
		{
			if (ranges == null)
				throw new ArgumentNullException("ranges");

			if (clip == null)
				throw new ArgumentNullException("clip");

			bool result = false;

			if (!clip.IsEmpty)
			{
				// The loop iterates over a snapshot because it removes ranges and adds clipped
				// pieces to the live collection.
				var collectionCopy = ranges.ToArray();
				TextRange currentMatch;

				for (int i = 0; i < collectionCopy.Length; i++)
				{
					currentMatch = collectionCopy[i];

					// Each range is removed first and only its surviving pieces are added back, so
					// any unchanged range moves to the end of the collection.
					ranges.Remove(currentMatch);

					if (currentMatch.Contains(clip.Min))
					{
						if (currentMatch.Contains(clip.Max))
						{
							// When the clip lies inside this range, it is split in two. For
							// example, range 0-10 clipped by 3-5 leaves 0-3 and 5-10.
							OptionalAdd(ranges, new TextRange(currentMatch.Min, clip.Min));
							OptionalAdd(ranges, new TextRange(clip.Max, currentMatch.Max));
						}
						else
						{
							OptionalAdd(ranges, new TextRange(currentMatch.Min, clip.Min));
						}

						result = true;
					}
					else if (currentMatch.Contains(clip.Max))
					{
						OptionalAdd(ranges, new TextRange(clip.Max, currentMatch.Max));
						result = true;
					}
					else if (currentMatch.Min > clip.Min && currentMatch.Max < clip.Max)
					{
						result = true;
					}
					else
					{
						OptionalAdd(ranges, currentMatch);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Empty pieces are discarded, so clipping at a range's edge does not leave zero-length
		/// ranges.
		/// </summary>
		private static void OptionalAdd(this System.Collections.ObjectModel.Collection<TextRange> ranges, TextRange item)
		{
			if (!item.IsEmpty)
				ranges.Add(item);
		}
	}
}
