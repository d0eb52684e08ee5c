/*
 * Keeps an in-memory cache of textures keyed by string id, each wrapped in a TextureHolder, and
 * backs it with files reached through DebugTextureOnDiskProvider. Lookups check the cache first,
 * then three on-disk formats, and finally fall back to a copy of a placeholder image. Inserts go
 * through Dictionary.Add, which throws on a duplicate key, so store paths drop an existing entry
 * first, and removing an id also clears its companion entry under id plus THUMBNAIL. Removals can
 * be deferred by a number of frames and are drained in LateUpdate, and store and remove calls tick
 * a shared counter that periodically forces a memory cleanup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DebugTextureProvider : SingletonMonoBehaviour<DebugTextureProvider> {
	public const string THUMBNAIL = "_THUMBNAIL";
	private const int THUMBNAIL_JPEG_QUALITY = 90;
	/// <summary>
	/// Thumbnails are the source size divided by this and rounded, so a 1024x768 source gives
	/// 256x192.
	/// </summary>
	private const float THUMBNAIL_IMAGE_SIZE_RATIO = 4f;

	/// <summary>
	/// Source of every placeholder; GetTexture and DownloadImage copy its pixels, so both need
	/// Awake to have run first.
	/// </summary>
	private Texture2D prefabImage;
	private Dictionary<string,TextureHolder> dictionary = new Dictionary<string, TextureHolder>();

	/// <summary>
	/// Pending deferred removals. Processed entries are set to null rather than removed, so indices
	/// stay valid during the LateUpdate loop, and DelayedRemoveTexture refills the null slots.
	/// </summary>
	private List<TextureRemoveAction> delayedTextureRemovalList = new List<TextureRemoveAction>();

	/// <summary>
	/// Static, so one count is shared by every store and remove path on all instances.
	/// </summary>
	private static int imageCounter = 0;

	public Dictionary<string, TextureHolder> Dictionary {
		get { return dictionary; }
	}

	private void Awake() {
		prefabImage = Resources.Load( "DebugImages/QuestionMarkImage" ) as Texture2D;

		StaticCheatObject.RegisterForCheat( "DebugImages/NumInDictionary", OutputNumImages );
		StaticCheatObject.RegisterForCheat( "DebugImages/Purge", DebugPurge );
	}

	private void LateUpdate() {
		// Each frame counts every pending removal down by one and runs RemoveTexture once it
		// reaches zero or below. A delay of 2 added before this frame's LateUpdate is removed on
		// the next frame's pass; a delay of 0 is removed on the first pass.
		for( int a=0; a<delayedTextureRemovalList.Count; a++ ) {
			TextureRemoveAction action = delayedTextureRemovalList[a];
			if( action == null ) {
				continue;
			}

			action.frameDelay--;

			if ( action.frameDelay <= 0 ) {
				RemoveTexture( action.textureid, action.purgeFromDisk );
				delayedTextureRemovalList[a] = null;
			}
		}
	}

	/// <summary>
	/// Checks memory, then the file ImageExists looks for (loaded as a JPEG holder), then PNG, then
	/// raw. A null id gives null; an id found nowhere gets a placeholder copy that is cached under
	/// that id, so later calls return the placeholder without checking disk again until it is
	/// removed.
	/// </summary>
	public TextureHolder GetTexture( string zId ) {
		if( zId == null ) {
			return null;
		}

		if ( dictionary.ContainsKey( zId ) ) {
			return dictionary[zId];
		}

		if( DebugTextureOnDiskProvider.ImageExists( zId ) ) {
			return LoadImage( zId );
		}

		if( DebugTextureOnDiskProvider.PNGExists( zId ) ) {
			return LoadPNG( zId );
		}

		if( DebugTextureOnDiskProvider.RawExists( zId ) ) {
			return LoadRaw( zId );
		}

		// Each missing id gets its own ARGB32 copy named after the id, so it can be destroyed on
		// its own without touching the shared placeholder.
		Texture2D tex = TextureHelper.CreateTexture2DWithDefaultSettings( prefabImage.width, prefabImage.height, TextureFormat.ARGB32, false );
		tex.name = zId;
		tex.SetPixels( 0, 0, prefabImage.width, prefabImage.height, prefabImage.GetPixels() );
		tex.Apply();

		TextureHolder textureHolder = new BitmapTextureHolder( tex, zId );

		AddToDictionary( zId, textureHolder );

		return textureHolder;
	}

	/// <summary>
	/// For a non-null id the final lookup finds an entry, because SaveImageThumbnail builds one
	/// from the original, and GetTexture caches a placeholder original when nothing else exists.
	/// </summary>
	public TextureHolder GetThumbnailTexture( string zId ) {
		string tId = zId + THUMBNAIL;
		if ( dictionary.ContainsKey( tId ) ) {
			return dictionary[tId];
		}

		if( DebugTextureOnDiskProvider.ImageExists( tId ) ) {
			return LoadImage( tId );
		}

		SaveImageThumbnail( zId );

		return dictionary[tId];
	}

	public bool HasTexture( string zId ) {
		if( string.IsNullOrEmpty( zId ) ) {
			return false;
		}

		return dictionary.ContainsKey( zId );
	}

	/// <summary>
	/// Consults the same sources as GetTexture but loads nothing.
	/// </summary>
	public bool HasTextureOrIsOnDisk( string zId ) {
		if( HasTexture( zId ) ) {
			return true;
		}

		if( DebugTextureOnDiskProvider.ImageExists( zId ) ) {
			return true;
		}

		if( DebugTextureOnDiskProvider.PNGExists( zId ) ) {
			return true;
		}

		if( DebugTextureOnDiskProvider.RawExists( zId ) ) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns early for the two sentinel values, for ids already cached, and, when saving, for ids
	/// already on disk. Otherwise an RGBA32 placeholder is cached under the id before DebugImageGet
	/// is called with that texture, so HasTexture and GetTexture see an entry meanwhile; with zSave
	/// the callback writes the entry to disk as JPEG.
	/// </summary>
	public void DownloadImage( string zImageId, string zImageURL, bool zSave = false, bool zOverwrite = false ) {
		if( zImageId == "INVALID_IMAGE_ID" || zImageURL == "INVALID_IMAGE_URL" ) {
			return;
		}

		if ( zSave && DebugTextureOnDiskProvider.ImageExists( zImageId ) ) {
			return;
		}

		if( dictionary.ContainsKey( zImageId ) ) {
			return;
		}

		Texture2D placeholderImage = TextureHelper.CreateTexture2DWithDefaultSettings( prefabImage.width, prefabImage.height, TextureFormat.RGBA32, false );
		placeholderImage.SetPixels32( prefabImage.GetPixels32() );
		placeholderImage.Apply();
		// This overload wraps the texture in a JPEGTextureHolder, which encodes it at once and
		// keeps the texture only through a weak reference.
		AddToDictionary( zImageId, placeholderImage );

		if( zSave ) {
			DebugImageGet.GetImage( placeholderImage, zImageId, zImageURL, ImageDownloadedSave );
		}
		else {
			DebugImageGet.GetImage( placeholderImage, zImageId, zImageURL, null );
		}

	}

	/// <summary>
	/// An existing thumbnail is just written out. Otherwise the original is loaded or created,
	/// scaled down by THUMBNAIL_IMAGE_SIZE_RATIO, cached as a JPEG holder at quality 90 and written
	/// to disk.
	/// </summary>
	public void SaveImageThumbnail( string zId ) {
		string tId = zId + THUMBNAIL;
		if( dictionary.ContainsKey( tId ) ) {
			Texture2D thumbnail = dictionary[tId].Texture as Texture2D;
			DebugTextureOnDiskProvider.SaveImageJPEG( thumbnail, tId );
		}
		else {
			if( !dictionary.ContainsKey( zId ) ) {
				GetTexture( zId );
			}

			if( dictionary.ContainsKey( zId ) ) {
				Texture2D original = dictionary[zId].Texture as Texture2D;
				// Each axis is rounded on its own: a 1023-pixel width gives 255.75, which rounds
				// to 256.
				int imageSizeX = Mathf.RoundToInt( original.width / THUMBNAIL_IMAGE_SIZE_RATIO );
				int imageSizeY = Mathf.RoundToInt( original.height / THUMBNAIL_IMAGE_SIZE_RATIO );

				Texture2D thumbnail = UnityTexture2DExtensions.CopyAndCropAndScaleToSize( original, imageSizeX, imageSizeY );
				AddToDictionary( tId, thumbnail, THUMBNAIL_JPEG_QUALITY );

				DebugTextureOnDiskProvider.SaveImageJPEG( thumbnail, tId );
			}
		}
	}

	/// <summary>
	/// With zDuplicate the stored holder owns a copy, made of cloned bytes for JPEG and PNG holders
	/// or copied pixels for any other holder type; without it the given holder itself is stored.
	/// </summary>
	public void StoreTexture( TextureHolder zTextureHolder, string zId, bool zDuplicate = false ) {
		TextureHolder newHolder = zTextureHolder;

		if( zDuplicate ) {
			if( zTextureHolder is JPEGTextureHolder ) {
				byte[] jpegData = zTextureHolder.JPEGData.Clone() as byte[];
				newHolder = new JPEGTextureHolder( jpegData, zId );
			}
			else if( zTextureHolder is PNGTextureHolder ) {
				byte[] pngData = zTextureHolder.PNGData.Clone() as byte[];
				newHolder = new PNGTextureHolder( pngData, zId );
			}
			else {
				Texture2D sourceTexture = zTextureHolder.Texture2D;
				Texture2D newTexture = TextureHelper.CreateTexture2DWithDefaultSettings( sourceTexture.width, sourceTexture.height, TextureFormat.RGBA32, false );
				newTexture.SetPixels32( sourceTexture.GetPixels32() );
				newTexture.Apply();
				newHolder = new BitmapTextureHolder( newTexture, zId );
			}
		}

		// The old entry must go before AddToDictionary, which would throw on the duplicate. Its
		// texture is destroyed only when a bitmap holder replaces it with a different texture and
		// no copy was made.
		if( dictionary.ContainsKey( zId ) ) {
			Texture existing = dictionary[zId].Texture;
			dictionary.Remove( zId );
			if( zTextureHolder is BitmapTextureHolder && existing != zTextureHolder.Texture && zDuplicate == false ) {
				GameObject.Destroy( existing );
			}
		}

		AddToDictionary( zId, newHolder );

		MoreImagesStoredOrRemoved();
	}

	/// <summary>
	/// Stores under a fresh GUID string and returns it, as the caller has no other way to look the
	/// texture up.
	/// </summary>
	public string StoreBitmapTexture( Texture2D zTexture, bool zDuplicate = false ) {
		Guid imageId = Guid.NewGuid();

		string imageIdStr = imageId.ToString();

		StoreBitmapTexture( zTexture, imageIdStr, zDuplicate );

		return imageIdStr;
	}

	/// <summary>
	/// ManageTexture clones on request and drops any old entry; the texture is then wrapped as a
	/// JPEG holder.
	/// </summary>
	public void StoreBitmapTexture( Texture2D zTexture, string zId, bool zDuplicate = false ) {
		Texture2D tex = ManageTexture( zTexture, zId, zDuplicate );

		AddToDictionary( zId, tex );

		MoreImagesStoredOrRemoved();
	}

	/// <summary>
	/// Like StoreBitmapTexture, but the holder keeps PNG bytes encoded at once.
	/// </summary>
	public void StoreBitmapTextureAsPng( Texture2D zTexture, string zId, bool zDuplicate = false ) {
		Texture2D tex = ManageTexture( zTexture, zId, zDuplicate );

		AddPNGToDictionary( zId, tex );

		MoreImagesStoredOrRemoved();
	}

	/// <summary>
	/// Destroys the textures of the entry and of its thumbnail entry, and with zPurgeFromDisk also
	/// deletes the image file and any thumbnail file.
	/// </summary>
	public void RemoveTexture( string zImageId, bool zPurgeFromDisk = false ) {
		if( string.IsNullOrEmpty( zImageId ) ) {
			return;
		}

		RemoveTextureCheckDebug( zImageId, zPurgeFromDisk );

		if( dictionary.ContainsKey( zImageId ) ) {
			Texture tex = dictionary[zImageId].Texture;
			dictionary.Remove( zImageId );
			GameObject.Destroy( tex );
		}

		string tId = zImageId + THUMBNAIL;
		if( dictionary.ContainsKey( tId ) ) {
			Texture tex = dictionary[tId].Texture;
			dictionary.Remove( tId );
			GameObject.Destroy( tex );
		}

		if( zPurgeFromDisk ) {
			DebugTextureOnDiskProvider.DeleteImage( zImageId );

			if( DebugTextureOnDiskProvider.ThumbnailExists( zImageId ) ) {
				DebugTextureOnDiskProvider.DeleteThumbnailImage( zImageId );
			}
		}

		MoreImagesStoredOrRemoved();
	}

	/// <summary>
	/// Clears memory only, never disk. WeakTexture returns null for a texture that is already gone
	/// rather than decoding one, and the cleanup counter ticks once for the whole batch.
	/// </summary>
	public void RemoveTexturesBatch( List<string> zImages ) {

		for( int a=0; a<zImages.Count; a++ ) {
			string imageId = zImages[a];

			if ( dictionary.ContainsKey( imageId ) ) {
				Texture tex = dictionary[imageId].WeakTexture;
				dictionary.Remove( imageId );
				if( tex != null ) {
					GameObject.Destroy( tex );
				}
			}

			string tId = imageId + THUMBNAIL;
			if( dictionary.ContainsKey( tId ) ) {
				Texture tex = dictionary[tId].WeakTexture;
				dictionary.Remove( tId );
				if( tex != null ) {
					GameObject.Destroy( tex );
				}
			}
		}

		MoreImagesStoredOrRemoved();

	}

	/// <summary>
	/// Ids are collected first because removing from a Dictionary while enumerating its keys
	/// throws; ids in zExcludeList are kept.
	/// </summary>
	public void Clear( List<string> zExcludeList = null ) {
		List<string> removeList = new List<string>();

		foreach( string texId in dictionary.Keys ) {
			if( zExcludeList == null || !zExcludeList.Contains( texId ) ) {
				removeList.Add( texId );
			}
		}

		RemoveTexturesBatch( removeList );
	}

	/// <summary>
	/// Takes the first null slot freed by LateUpdate before growing the list.
	/// </summary>
	public void DelayedRemoveTexture( string zImageId, int zFrameDelay, bool zPurgeFromDisk = false ) {
		RemoveTextureCheckDebug( zImageId, zPurgeFromDisk );

		TextureRemoveAction action = new TextureRemoveAction{textureid = zImageId, frameDelay = zFrameDelay, purgeFromDisk = zPurgeFromDisk};

		for( int a=0; a<delayedTextureRemovalList.Count; a++ ) {
			if ( delayedTextureRemovalList[a] == null ) {
				delayedTextureRemovalList[a] = action;
				return;
			}
		}

		delayedTextureRemovalList.Add( action );
	}

	/// <summary>
	/// An existing entry is overwritten in place, without destroying its old texture or ticking the
	/// cleanup counter; an unknown id goes through StoreTexture.
	/// </summary>
	public void ReplaceTexture( string zImageId, TextureHolder zReplacement ) {
		if( !dictionary.ContainsKey( zImageId ) ) {
			StoreTexture( zReplacement, zImageId );
			return;
		}

		dictionary[zImageId] = zReplacement;
	}

	/// <summary>
	/// Writes a cached texture as JPEG; an empty name, an id that isn't cached or an entry that
	/// isn't a Texture2D does nothing.
	/// </summary>
	public void SaveImageToFile( string imageName ) {
		if( string.IsNullOrEmpty( imageName ) ) {
			return;
		}

		if( !dictionary.ContainsKey( imageName ) ) {
			return;
		}

		Texture2D tex = dictionary[imageName].Texture as Texture2D;
		if( tex == null ) {
			return;
		}

		DebugTextureOnDiskProvider.SaveImageJPEG( tex, imageName );
	}

	public void SavePNGImage( string zImageId, Texture texture ) {
		Texture2D tex = texture as Texture2D;
		DebugTextureOnDiskProvider.SaveImagePNG( tex, zImageId );
	}

	public void SaveRawImage( string zImageId, Texture texture ) {
		if( string.IsNullOrEmpty( zImageId ) ) {
			return;
		}

		Texture2D tex = texture as Texture2D;
		DebugTextureOnDiskProvider.SaveImageRaw( tex, zImageId );
	}

	/// <summary>
	/// PNG and JPEG holders write their own bytes and bitmap holders write raw pixels; holders of
	/// other types are not saved.
	/// </summary>
	public void SaveImage( string zImageId ) {
		if( string.IsNullOrEmpty( zImageId ) ) {
			return;
		}

		if( !dictionary.ContainsKey( zImageId ) ) {
			return;
		}

		TextureHolder holder = dictionary[zImageId];

		if( holder is PNGTextureHolder ) {
			DebugTextureOnDiskProvider.SaveImagePNGDirect( holder.PNGData, zImageId );
		}
		else if( holder is JPEGTextureHolder ) {
			DebugTextureOnDiskProvider.SaveImageJPEGDirect( holder.JPEGData, zImageId );
		}
		else if( holder is BitmapTextureHolder ) {
			DebugTextureOnDiskProvider.SaveImageRaw( holder.Texture2D, zImageId );
		}
	}

	/// <summary>
	/// Caches the loaded file as a JPEG holder. Add throws if the id is already cached, so callers
	/// check first, as GetTexture does.
	/// </summary>
	public TextureHolder LoadImage( string imageName ) {
		Texture2D tex = DebugTextureOnDiskProvider.LoadImage( imageName );

		TextureHolder textureHolder = new JPEGTextureHolder( tex, imageName );

		AddToDictionary( imageName, textureHolder );

		return textureHolder;
	}

	public TextureHolder LoadPNG( string imageName ) {
		Texture2D tex = DebugTextureOnDiskProvider.LoadPNG( imageName );

		TextureHolder textureHolder = new PNGTextureHolder( tex, imageName );

		AddToDictionary( imageName, textureHolder );

		return textureHolder;
	}

	/// <summary>
	/// The raw file is cached in a PNGTextureHolder, so from here on it is kept as PNG bytes.
	/// </summary>
	public TextureHolder LoadRaw( string imageName ) {
		Texture2D tex = DebugTextureOnDiskProvider.LoadRaw( imageName );

		TextureHolder textureHolder = new PNGTextureHolder( tex, imageName );

		AddToDictionary( imageName, textureHolder );

		return textureHolder;
	}

	/// <summary>
	/// Drops any entry under the id so the following Add won't throw; the old texture is not
	/// destroyed here.
	/// </summary>
	private Texture2D ManageTexture( Texture2D zTexture, string zId, bool zDuplicate = false ) {
		Texture2D tex;
		if( zDuplicate ) {
			tex = zTexture.Clone();
		}
		else {
			tex = zTexture;
		}

		if( dictionary.ContainsKey( zId ) ) {
			dictionary.Remove( zId );
		}
		return tex;
	}

	/// <summary>
	/// Unlike Clear, each id goes through RemoveTexture, so every removal ticks the cleanup
	/// counter; a thumbnail id already removed along with its main entry is just not found.
	/// </summary>
	public void Purge( List<string> zExclude = null ) {
		List<string> keysToRemove = new List<string>();

		foreach( KeyValuePair<string, TextureHolder> pair in dictionary ) {
			if( zExclude != null && zExclude.Contains( pair.Key ) ) {
				continue;
			}

			keysToRemove.Add( pair.Key );
		}

		foreach( string id in keysToRemove ) {
			RemoveTexture( id );
		}
	}

	/// <summary>
	/// Fires on every seventh call counted across all paths, such as the 7th, 14th and 21st.
	/// </summary>
	private void MoreImagesStoredOrRemoved() {
		imageCounter++;
		if( imageCounter % 7 == 0 ) {
			ClearAssets();
		}
	}

	private void ClearAssets() {
		GC.Collect();
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Download callback; the entry must still be cached or the indexer throws
	/// KeyNotFoundException.
	/// </summary>
	private void ImageDownloadedSave( string zImageId ) {
		DebugTextureOnDiskProvider.SaveImageJPEG( dictionary[zImageId].Texture2D, zImageId );
	}

	private void AddPNGToDictionary( string zId, Texture2D zTexture ) {
		AddToDictionary( zId, new PNGTextureHolder( zTexture, zId ) );
	}

	private void AddToDictionary( string zId, Texture2D zTexture ) {
		AddToDictionary( zId, new JPEGTextureHolder( zTexture, zId ) );
	}

	private void AddToDictionary( string zId, Texture2D zTexture, int zQuality ) {
		AddToDictionary( zId, new JPEGTextureHolder( zTexture, zId, zQuality ) );
	}

	private void AddToDictionary( string zId, byte[] zJpegData ) {
		AddToDictionary( zId, new JPEGTextureHolder( zJpegData, zId ) );
	}

	/// <summary>
	/// Every insert funnels through here, and Dictionary.Add throws ArgumentException if the id is
	/// already present.
	/// </summary>
	private void AddToDictionary( string zId, TextureHolder zTextureHolder ) {
		dictionary.Add( zId, zTextureHolder );
	}

	private void RemoveTextureCheckDebug( string zImageId, bool zPurge ) {
		if( !StateManager.Instance.AppState.PartyGameState.IsInPartyGame() ) {
			return;
		}

		PlayerDetailState playerDetailsState = StateManager.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer();
		string portraitTexId = playerDetailsState.PlayerPortrait.TextureId;
	}

	private void OutputNumImages() {
		int numItems = dictionary.Count;
	}

	private void DebugPurge() {
		Purge();
	}

	/// <summary>
	/// One pending deferred removal; LateUpdate counts frameDelay down.
	/// </summary>
	public class TextureRemoveAction {
		public string textureid;
		public bool purgeFromDisk;
		public int frameDelay;
	}
}
