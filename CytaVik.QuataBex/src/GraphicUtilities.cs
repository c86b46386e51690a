/*
 * Extensions that store a graphic element ID on a command, ignoring null commands and any
 * exception from Set. They also read the last ID from a graphics manager, or 0 if it lacks
 * ILastGraphicElementId.
 */
using System;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Graphics;

namespace CytaVik.QuataBex
{
    public static class GraphicUtilities
    {
        public static void SetGraphicElementId(this IToolkitCommand command, int graphicElementId) {
            if (command != null) {
                try {
                    command.Set("ID_ELEMENT", graphicElementId);
                }
                catch (Exception) { }
            }
        }
        public static int GetLastGraphicElementId(this IGraphicsManager manager) {
            var gem = manager as ILastGraphicElementId;
            return (gem != null ? gem.LastGraphicElementId : 0);
        }

    }
}
