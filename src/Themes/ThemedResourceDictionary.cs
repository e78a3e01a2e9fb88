using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace QuareFen.Wpf.Themes
{
   /// <summary>
   /// Represents a theme-aware resource dictionary that allows for dynamic theme switching by replacing
   /// its merged dictionary content based on the specified application theme.
   /// </summary>
   public class ThemedResourceDictionary : ResourceDictionary
   {
      /// <summary>
      /// The theme dictionaries take up a fixed block of MergedDictionaries, remembered by start
      /// index and count, so later themes replace that block in place.
      /// </summary>
      private readonly Func<ApplicationTheme, IEnumerable<ResourceDictionary>> themeDictionaryFactory;
      private ApplicationTheme? currentTheme = null;

      private int themeDictionaryStartIndex = -1;
      private int themeDictionaryCount = -1;

      public ThemedResourceDictionary(Func<ApplicationTheme, IEnumerable<ResourceDictionary>> themeDictionaryFactory)
      {
         this.themeDictionaryFactory = themeDictionaryFactory ?? throw new ArgumentNullException(nameof(themeDictionaryFactory));
      }

      /// <summary>
      /// use this one if the theme dictionary consists of a single dictionary
      /// </summary>
      /// <param name="themeDictionaryFactory"></param>
      /// <exception cref="ArgumentNullException"></exception>
      public ThemedResourceDictionary(Func<ApplicationTheme, ResourceDictionary> themeDictionaryFactory) : this(
          (ApplicationTheme theme) => [themeDictionaryFactory(theme)])
      {
         ArgumentNullException.ThrowIfNull(themeDictionaryFactory);
      }

      public void ChangeTheme(ApplicationTheme applicationTheme)
      {
         // A null currentTheme means no theme was ever set, so the first call always applies.
         if (currentTheme == applicationTheme)
            return;

         var newThemeDictionaries = themeDictionaryFactory(applicationTheme).ToList();

         // First time — append all dictionaries in one pass
         if (themeDictionaryStartIndex < 0)
         {
            // The block starts after any dictionaries merged before the first theme was applied.
            themeDictionaryStartIndex = MergedDictionaries.Count;
            themeDictionaryCount = newThemeDictionaries.Count;

            for (int i = 0; i < newThemeDictionaries.Count; i++)
               MergedDictionaries.Add(newThemeDictionaries[i]);
         }
         else
         {
            // The block size is fixed on the first call; a different count would move the indexes
            // of the dictionaries around it.
            if (newThemeDictionaries.Count != themeDictionaryCount)
               throw new InvalidOperationException(
                   $"Theme dictionary factory returned {newThemeDictionaries.Count} dictionaries, " +
                   $"but {themeDictionaryCount} were expected. " +
                   $"The number of dictionaries must remain constant across theme changes.");

            for (int i = 0; i < themeDictionaryCount; i++)
               MergedDictionaries[themeDictionaryStartIndex + i] = newThemeDictionaries[i];
         }

         currentTheme = applicationTheme;
      }
   }
}
