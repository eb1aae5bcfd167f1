/*
 * Empty page base class whose parameterless constructor does nothing.
 */
using System.Windows;
using TordeNia.Common;
using TordeNia.Touch.Models;
using TordeNia.Touch.Services;
using TordeNia.Touch;
using TordeNia.Common.Data;

namespace TordeNia.CarFinding.Client
{
    public class PageBase
    {
        public PageBase()
        {
            
        }
    }
}
