/*
 * Holds three persisted ImageStates: the drawing background, the outgoing player portrait and the
 * drawing foreground. Public getters allow reading only, while the explicit
 * IWritableAppImageContainerState members hand out writable references.
 * AppImageContainerController uses those to change texture IDs.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

[Serializable]
[JsonObject(MemberSerialization.OptIn)]
public class AppImageContainerState : SaveableState, IWritableAppImageContainerState
{
   //these ImageState are to be serialised so we make them available for reading and writing
   //but ensure only Authoritative clasess can request reference to wrtie them
   [JsonProperty]
   private ImageState drawingBackgroundImage;
   [JsonProperty]
   private ImageState outgoingPlayerPortrait;
   [JsonProperty]
   private ImageState drawingForegroundImage;

   // Makes the state available
   public ImageState DrawingBackgroundImage
   {
      get
      {
         return drawingBackgroundImage;
      }
   }

   public ImageState OutgoingPlayerPortrait
   {
      get
      {
         return outgoingPlayerPortrait;
      }
   }

   public ImageState DrawingForegroundImage
   {
      get
      {
         return drawingForegroundImage;
      }
   }

   
   IWritableImageState IWritableAppImageContainerState.DrawingBackgroundImage
   {
      get
      {
         return drawingBackgroundImage;
      }
      set
      {
         // Any non-ImageState value is stored as null.
         drawingBackgroundImage = value as ImageState;
      }
   }

   /// <summary>
   /// No setter, so the portrait object is never replaced. Its ID is changed in place, as
   /// SetOutgoingPlayerPortrait does.
   /// </summary>
   IWritableImageState IWritableAppImageContainerState.OutgoingPlayerPortrait
   {
      get
      {
         return outgoingPlayerPortrait;
      }
   }

   
   IWritableImageState IWritableAppImageContainerState.DrawingForegroundImage
   {
      get
      {
         return drawingForegroundImage;
      }
      set
      {
         drawingForegroundImage = value as ImageState;
      }
   }

   public AppImageContainerState()
   {
       // Each image starts as a new ImageState, so the getters return non-null objects before any
       // load.
       drawingBackgroundImage = new ImageState();
       outgoingPlayerPortrait = new ImageState();
       drawingForegroundImage = new ImageState();
   }
}
