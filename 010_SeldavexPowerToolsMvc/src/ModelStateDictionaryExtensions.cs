/*
 * Adds a model error under one fixed key used for errors that belong to no single field, so views
 * can read them by that key. A null model state throws.
 */
using System;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace Seldavex.PowerTools.Mvc
{
    public static class ModelStateDictionaryExtensions
    {
        public const string GLOBAL_MODEL_ERRORS_KEY = "__GLOBAL";

        public static void AddGlobalModelError(this ModelStateDictionary modelState, string errorMessage)
        {
            if (modelState is null)
            {
                throw new ArgumentNullException(nameof(modelState));
            }

            modelState.AddModelError(GLOBAL_MODEL_ERRORS_KEY, errorMessage);
        }
    }
}
