/*
 * Registers an English and a French display text for each WindowsUiStringKey in the Windows
 * client, all inside one static method that calls Add with the key, the English text and the
 * French text. Blank lines only group the entries by area: shared verbs, the settings window,
 * behavior toggles, voice output, triggers, personalization, insights, onboarding, coaching and
 * account flows, the action picker, status and error messages, the latency breakdown, and then
 * update channel, local transcription and audio privacy. Many texts are .NET composite format
 * templates whose {0}, {1} and so on placeholders are filled later, so both languages of an entry
 * must keep the same placeholder indexes.
 */
namespace Rensalor.Windows.Core
{
    public static partial class WindowsUiStrings
    {
        /// <summary>
        /// With no access modifier this method is private, so only members of WindowsUiStrings, in
        /// any of its partial parts, can run it. The argument order is key, English, French
        /// throughout. Swapping the last two would put each language's text in the other's slot.
        /// French entries often differ in punctuation as well as wording, so change each language
        /// separately rather than copying one over the other.
        /// </summary>
        static void RegisterCatalog()
        {
            // The product name is identical in both slots, since a brand is not translated.
            // Entries such as SettingsWindowTitle, AboutProduct and RensalorStatus spell the name
            // inline rather than formatting this entry in, so renaming the product means editing
            // those literals as well.
            Add(WindowsUiStringKey.Brand, "Rensalor", "Rensalor");
            // Short, context-free button and field labels follow. Each is a separate key even
            // where the text matches a longer entry further down, so one label can change without
            // affecting the others.
            Add(WindowsUiStringKey.Cancel, "Cancel", "Annuler");
            Add(WindowsUiStringKey.Copy, "Copy", "Copier");
            Add(WindowsUiStringKey.Save, "Save", "Enregistrer");
            Add(WindowsUiStringKey.Delete, "Delete", "Supprimer");
            Add(WindowsUiStringKey.Add, "Add", "Ajouter");
            // French uses "Modifier" here and again for Edit, so two different English labels show
            // the same French word. A screen that places both buttons side by side cannot be told
            // apart by text alone in French.
            Add(WindowsUiStringKey.Update, "Update", "Modifier");
            Add(WindowsUiStringKey.Remove, "Remove", "Retirer");
            // "Réinitialiser" is also the leading verb of the French ResetStatistics and
            // ResetToDefault texts, so the shared verb reads consistently across those buttons.
            Add(WindowsUiStringKey.Reset, "Reset", "Réinitialiser");
            Add(WindowsUiStringKey.Apply, "Apply", "Appliquer");
            Add(WindowsUiStringKey.New, "New", "Nouveau");
            Add(WindowsUiStringKey.Refresh, "Refresh", "Actualiser");
            Add(WindowsUiStringKey.Hide, "Hide", "Masquer");
            Add(WindowsUiStringKey.Start, "Start", "Démarrer");
            // Play, Speak and the start of SpeakSelectedText all use "Lire" in French. A French
            // user sees the same word for playback and for reading text aloud.
            Add(WindowsUiStringKey.Play, "Play", "Lire");
            Add(WindowsUiStringKey.Stop, "Stop", "Arrêter");
            Add(WindowsUiStringKey.Edit, "Edit", "Modifier");
            Add(WindowsUiStringKey.Skip, "Skip", "Passer");
            Add(WindowsUiStringKey.Continue, "Continue", "Continuer");
            // Lowercase in both languages because it is a connective meant to sit between other
            // items, not to start a sentence.
            Add(WindowsUiStringKey.OrSeparator, "or", "ou");
            Add(WindowsUiStringKey.GotIt, "Got it", "Compris");
            // The French text puts a space before "!". The same French spacing rule shows up in
            // "Mode : Auto", "Utiliser OpenAI ?" and "{0} : {1}", so French templates are not
            // simple word swaps of the English ones.
            Add(WindowsUiStringKey.TryIt, "Try it!", "Essayer !");
            Add(WindowsUiStringKey.NotNow, "Not now", "Plus tard");
            // Same word in both languages. It is kept as its own key so either language can change
            // it later without touching callers.
            Add(WindowsUiStringKey.Email, "Email", "Email");
            Add(WindowsUiStringKey.Name, "Name", "Nom");
            // "Prompt" is left in English in the French slot. The same loanword appears inside the
            // French NameAndPromptRequired and CustomActionsHint texts, which keeps those messages
            // consistent with this label.
            Add(WindowsUiStringKey.Prompt, "Prompt", "Prompt");
            Add(WindowsUiStringKey.Emoji, "Emoji", "Emoji");
            Add(WindowsUiStringKey.Input, "Input", "Entrée");
            Add(WindowsUiStringKey.Output, "Output", "Sortie");

            // French puts "Réglages" before the brand, while English puts the brand first. The
            // product name is written inline, not formatted in from Brand.
            Add(WindowsUiStringKey.SettingsWindowTitle, "Rensalor Settings", "Réglages Rensalor");
            Add(WindowsUiStringKey.SettingsSubtitle, "Settings", "Réglages");
            // The French tab name "Configuration" is not a literal rendering of "Core". Tab names
            // are translated by what the tab holds.
            Add(WindowsUiStringKey.TabCore, "Core", "Configuration");
            Add(WindowsUiStringKey.TabDictation, "Dictation", "Dictée");
            Add(WindowsUiStringKey.TabActions, "Actions", "Actions");
            Add(WindowsUiStringKey.TabPersonalize, "Personalize", "Personnalisation");
            // Three later messages, RecoveryPermanentError, RecoveryRetryExhausted and
            // RecoveredAvailableInInsights, name this tab in running text as "Insights" and
            // "Analyse". Renaming the tab in either language means editing those three entries in
            // step.
            Add(WindowsUiStringKey.TabInsights, "Insights", "Analyse");
            Add(WindowsUiStringKey.DebugFolder, "Debug folder", "Dossier de débogage");
            // The single-press-records, double-press-opens-actions rule is written out here and
            // repeated in TriggersHint, OnboardingShortcutBody, OnboardingActionsInstruction and
            // CoachFirstTranscriptionBody. Edit them together so the descriptions agree.
            Add(WindowsUiStringKey.FooterPressHint, "Press once to record. Double-press opens actions.", "Appuyez une fois pour enregistrer. Appuyez deux fois pour ouvrir les actions.");
            Add(WindowsUiStringKey.AccountSection, "Account", "Compte");
            Add(WindowsUiStringKey.TranscriptionUsage, "Transcription", "Transcription");
            // Same text in both languages as TabActions but a separate key, so the usage row and
            // the tab label can diverge without affecting each other.
            Add(WindowsUiStringKey.ActionsUsage, "Actions", "Actions");
            Add(WindowsUiStringKey.TranslationsUsage, "Translations", "Traductions");
            Add(WindowsUiStringKey.ReferralLink, "Referral link", "Lien de parrainage");
            Add(WindowsUiStringKey.RefreshUsage, "Refresh usage", "Actualiser l'usage");
            // "Passer à Pro" is shared with GoPro, and "Passer" alone is the French Skip. French
            // users see the same verb for upgrading and for skipping.
            Add(WindowsUiStringKey.UpgradeToPro, "Upgrade to Pro", "Passer à Pro");
            Add(WindowsUiStringKey.ManageSubscription, "Manage subscription", "Gérer l'abonnement");
            // Google is a public service name and stays untranslated in both slots. The same holds
            // for the Google entries in the onboarding and heard-about lists further down.
            Add(WindowsUiStringKey.ContinueWithGoogle, "Continue with Google", "Continuer avec Google");
            Add(WindowsUiStringKey.ContinueWithEmail, "Continue with email", "Continuer avec l'email");
            Add(WindowsUiStringKey.Logout, "Logout", "Déconnexion");
            // Only a button label. The confirmation texts for the same flow are the DeleteAccount
            // entries further down.
            Add(WindowsUiStringKey.DeleteAccountPermanently, "Delete account permanently", "Supprimer définitivement le compte");
            Add(WindowsUiStringKey.GeneralSection, "General", "Général");
            Add(WindowsUiStringKey.LaunchAtLogin, "Launch at login", "Lancer à la connexion");
            // Launch at login has three keys: a section label, this checkbox caption and
            // LaunchAtLoginHint. Each can be reworded independently.
            Add(WindowsUiStringKey.LaunchAtLoginCheckbox, "Start Rensalor when I sign in to Windows", "Démarrer Rensalor à l'ouverture de session Windows");
            Add(WindowsUiStringKey.LaunchAtLoginHint, "Automatically start Rensalor in the background when you sign in to Windows.", "Démarrer Rensalor automatiquement en arrière-plan à l'ouverture de session Windows.");
            Add(WindowsUiStringKey.SoftwareUpdate, "Software update", "Mise à jour");
            // "ZIP" stays uppercase in both languages because it names a file format.
            Add(WindowsUiStringKey.AlphaManualDownloads, "Alpha builds are distributed as manual ZIP downloads.", "Les versions alpha sont distribuées sous forme de fichiers ZIP manuels.");
            Add(WindowsUiStringKey.UpdateChannel, "Update channel", "Canal de mise à jour");
            Add(WindowsUiStringKey.CheckForUpdates, "Check for Updates", "Vérifier les mises à jour");
            Add(WindowsUiStringKey.UpdateAvailable, "Update available", "Mise à jour disponible");
            Add(WindowsUiStringKey.MicrophoneSetup, "Microphone Setup", "Configuration du microphone");
            Add(WindowsUiStringKey.OpenMicrophoneSettings, "Open Microphone Settings", "Ouvrir les réglages Microphone");
            // The microphone status has three headline keys: unobserved, capture ready and needs
            // attention. Each pairs with a Detail key of the same stem, so adding a fourth state
            // needs both a headline and a detail entry.
            Add(WindowsUiStringKey.MicrophoneUnobservedHeadline, "Check microphone privacy", "Vérifier la confidentialité du microphone");
            Add(WindowsUiStringKey.MicrophoneCaptureReadyHeadline, "Microphone capture ready", "Capture microphone prête");
            Add(WindowsUiStringKey.MicrophoneNeedsAttentionHeadline, "Microphone needs attention", "Le microphone requiert votre attention");
            // The text tells the user that the status is inferred from a recording attempt. It
            // names the "Try Dictation" button, and the French names it "Essayer la dictée", the
            // same text as TryDictation. Renaming that button means updating this detail and the
            // two that follow.
            Add(WindowsUiStringKey.MicrophoneUnobservedDetail, "Windows desktop apps cannot report microphone permission. This status updates after a recording attempt. Look for Rensalor in the system tray. Press your shortcut or Try Dictation. If capture is silent, open Microphone privacy settings.", "Les applications de bureau Windows ne peuvent pas indiquer l'autorisation du microphone. Ce statut se met à jour après une tentative d'enregistrement. Cherchez Rensalor dans la zone de notification. Appuyez sur votre raccourci ou sur Essayer la dictée. Si la capture est silencieuse, ouvrez les paramètres de confidentialité du microphone.");
            // Written in the first person about the running process. The French keeps "API"
            // untranslated as a technical term.
            Add(WindowsUiStringKey.MicrophoneCaptureReadyDetail, "Rensalor opened the microphone in this process. This is observed capture, not a Windows permission API. If dictation is silent later, open Microphone privacy settings. Press your shortcut or Try Dictation again.", "Rensalor a ouvert le microphone dans ce processus. Il s'agit d'une capture observée, pas d'une API d'autorisation Windows. Si la dictée est silencieuse plus tard, ouvrez les paramètres de confidentialité du microphone. Appuyez à nouveau sur votre raccourci ou sur Essayer la dictée.");
            // Shares its closing instruction with the other two detail texts. A wording change to
            // that instruction should be repeated in all three to keep them aligned.
            Add(WindowsUiStringKey.MicrophoneNeedsAttentionDetail, "Rensalor could not capture audio before any microphone data arrived. Open Windows Microphone privacy settings. Press your shortcut or Try Dictation again.", "Rensalor n'a pas pu capturer d'audio avant l'arrivée de données microphone. Ouvrez les paramètres Windows de confidentialité du microphone. Appuyez à nouveau sur votre raccourci ou sur Essayer la dictée.");
            Add(WindowsUiStringKey.MicrophonePrivacySettingsOpenFailed, "Could not open Windows Microphone privacy settings.", "Impossible d'ouvrir les paramètres Windows de confidentialité du microphone.");
            Add(WindowsUiStringKey.TryDictation, "Try Dictation", "Essayer la dictée");
            // The French text has a space before the semicolon, following French punctuation
            // spacing. The English sentence uses no such space.
            Add(WindowsUiStringKey.TryDictationHint, "Use the real recording trigger here before dictating into another app. Finished live text replaces this editor; previews and recovered recordings do not.", "Utilisez le vrai déclencheur d'enregistrement ici avant de dicter dans une autre application. Le texte live terminé remplace cet éditeur ; les aperçus et les enregistrements récupérés ne le font pas.");
            Add(WindowsUiStringKey.StartRecording, "Start recording", "Commencer l'enregistrement");
            Add(WindowsUiStringKey.StopRecording, "Stop recording", "Arrêter l'enregistrement");
            Add(WindowsUiStringKey.AiProvider, "AI provider", "Fournisseur d'IA");
            // The claim that voice output always uses Mistral is repeated in OpenAIProcessingHint
            // and OpenAIConsentBody. These texts must change together if the provider wording
            // changes.
            Add(WindowsUiStringKey.AiProviderHint, "Transcription and writing use the selected provider. Voice output always uses Mistral.", "La transcription et la rédaction utilisent le fournisseur sélectionné. La sortie vocale utilise toujours Mistral.");
            Add(WindowsUiStringKey.MistralEuProvider, "Mistral (EU)", "Mistral (UE)");
            // The French uses the typographic apostrophe ’ ("L’audio") while most French entries
            // use the straight '. A text search for one form will not find the other.
            Add(WindowsUiStringKey.MistralProcessingHint, "Default. Audio and text are processed by Mistral's EU-hosted models.", "Par défaut. L’audio et le texte sont traités par les modèles Mistral hébergés dans l’UE.");
            Add(WindowsUiStringKey.OpenAIProcessingHint, "Optional. OpenAI processes transcription and writing; voice output still uses Mistral.", "Optionnel. OpenAI traite la transcription et la rédaction ; la sortie vocale utilise toujours Mistral.");
            Add(WindowsUiStringKey.OpenAIConsentTitle, "Use OpenAI?", "Utiliser OpenAI ?");
            // Consent body shown with OpenAIConsentTitle. The French uses the typographic
            // apostrophe in "l’UE", the same mix as in MistralProcessingHint.
            Add(WindowsUiStringKey.OpenAIConsentBody, "Your audio and text will be sent to OpenAI for processing and may leave the EU. This mode is optional and off by default.", "Votre audio et votre texte seront envoyés à OpenAI pour traitement et pourront quitter l’UE. Ce mode est optionnel et désactivé par défaut.");
            Add(WindowsUiStringKey.SessionSection, "Session", "Session");
            Add(WindowsUiStringKey.StatusIdle, "Idle", "Inactif");
            Add(WindowsUiStringKey.StatusRecording, "Recording", "Enregistrement");
            Add(WindowsUiStringKey.AudioLevel, "Audio level", "Niveau audio");
            // The French "Transcription" here is the same as the French TranscriptionUsage text,
            // so the status word and the usage row read identically in French.
            Add(WindowsUiStringKey.StatusTranscribing, "Transcribing", "Transcription");
            Add(WindowsUiStringKey.StatusFailed, "Failed", "Échec");
            // The mode names Fast and Clean stay in English inside the French text. Later French
            // messages such as "Fast. Insertion..." and "Mode Clean" use the same untranslated
            // names, which keeps them matching.
            Add(WindowsUiStringKey.ModeAuto, "Mode: Auto", "Mode : Auto");
            Add(WindowsUiStringKey.ModeFast, "Mode: Fast", "Mode : Fast");
            Add(WindowsUiStringKey.ModeClean, "Mode: Clean", "Mode : Clean");
            Add(WindowsUiStringKey.LanguagesSection, "Languages", "Langues");
            Add(WindowsUiStringKey.SpeakingLanguage, "Speaking language", "Langue parlée");
            Add(WindowsUiStringKey.LikelyInputLanguages, "Likely input languages", "Langues d'entrée probables");
            Add(WindowsUiStringKey.AllLanguages, "All languages", "Toutes les langues");
            // The text states the selection rule in three cases: an empty selection means all
            // languages, one language pins transcription, and several keep automatic switching.
            Add(WindowsUiStringKey.AutoDetectCandidatesHint, "Used only with Auto detect. Empty selection means all languages. Select one language to pin transcription, or a few to keep switching automatically.", "Utilisé seulement avec la détection automatique. Une sélection vide signifie toutes les langues. Choisissez une langue pour figer la transcription, ou quelques-unes pour continuer à alterner automatiquement.");
            Add(WindowsUiStringKey.OutputLanguage, "Output language", "Langue de sortie");
            Add(WindowsUiStringKey.Translation, "Translation", "Traduction");
            // "Input" and "Output" here are the floating bar's labels; in the French they appear
            // lowercase in running text while the Input and Output label keys capitalize them.
            Add(WindowsUiStringKey.FloatingBarLanguageHint, "The floating recording bar can change Input and Output while recording.", "La barre d'enregistrement flottante peut changer l'entrée et la sortie pendant l'enregistrement.");
            // Auto detect and No translation sit with the language names so they can appear in the
            // same pickers. Nothing here ties any of these entries to a language code.
            Add(WindowsUiStringKey.LanguageAutoDetect, "Auto detect", "Détection auto");
            Add(WindowsUiStringKey.LanguageNoTranslation, "No translation", "Aucune traduction");
            // Language names are display text only. The French forms are capitalized because they
            // stand alone as list labels, not inside a sentence.
            Add(WindowsUiStringKey.LanguageEnglish, "English", "Anglais");
            Add(WindowsUiStringKey.LanguageFrench, "French", "Français");
            Add(WindowsUiStringKey.LanguageSpanish, "Spanish", "Espagnol");
            Add(WindowsUiStringKey.LanguageGerman, "German", "Allemand");
            Add(WindowsUiStringKey.LanguageItalian, "Italian", "Italien");
            Add(WindowsUiStringKey.LanguageDutch, "Dutch", "Néerlandais");
            Add(WindowsUiStringKey.LanguagePortuguese, "Portuguese", "Portugais");
            Add(WindowsUiStringKey.LanguagePolish, "Polish", "Polonais");
            Add(WindowsUiStringKey.LanguageJapanese, "Japanese", "Japonais");
            Add(WindowsUiStringKey.LanguageKorean, "Korean", "Coréen");
            Add(WindowsUiStringKey.LanguageChinese, "Chinese", "Chinois");
            Add(WindowsUiStringKey.LanguageRussian, "Russian", "Russe");
            Add(WindowsUiStringKey.LanguageArabic, "Arabic", "Arabe");
            Add(WindowsUiStringKey.LanguageSwedish, "Swedish", "Suédois");
            Add(WindowsUiStringKey.LanguageDanish, "Danish", "Danois");
            Add(WindowsUiStringKey.LanguageNorwegian, "Norwegian", "Norvégien");
            Add(WindowsUiStringKey.VoiceDetection, "Voice Detection", "Détection vocale");
            Add(WindowsUiStringKey.SilenceThreshold, "Silence threshold", "Seuil de silence");
            Add(WindowsUiStringKey.SilenceGap, "Silence gap", "Pause de silence");
            // "90-second" is fixed text, not a placeholder, so it does not follow any duration
            // value elsewhere. The French repeats the number as "90 secondes", so both languages
            // must be edited if it changes.
            Add(WindowsUiStringKey.VoiceDetectionHint, "Speech-ending pauses create upload chunks while capture continues. Use the hotkey or floating Stop button to finish; long speech is split at a 90-second chunk boundary.", "Les pauses en fin de parole créent des segments à envoyer pendant que la capture continue. Utilisez le raccourci ou le bouton Arrêter flottant pour terminer ; un discours long est découpé à 90 secondes.");
            Add(WindowsUiStringKey.MinPostProcess, "Minimum post-process duration", "Durée min. de post-traitement");
            Add(WindowsUiStringKey.RestoreRecommended, "Restore recommended", "Rétablir les valeurs recommandées");
            // Each placeholder appears twice, which composite formatting allows. For example, with
            // 3 and "seconds" the English reads "Recordings under 3 seconds use Fast mode.
            // Recordings from 3 seconds use Clean mode." With 1 and the SecondUnit text "second"
            // it reads "under 1 second".
            Add(WindowsUiStringKey.MinPostProcessHint, "Recordings under {0} {1} use Fast mode. Recordings from {0} {1} use Clean mode. Translation or learned corrections always use Clean.", "Les enregistrements de moins de {0} {1} utilisent le mode Fast. À partir de {0} {1}, le mode Clean s'applique. La traduction ou les corrections apprises utilisent toujours Clean.");
            // The units dB, ms and s are part of the text, so only bare numbers fill the slots.
            // For example, -40, 700 and 1.5 give "Silence threshold -40 dB, gap 700 ms, minimum
            // post-process 1.5 s." The decimal separator comes from the culture used for
            // formatting, not from this template.
            Add(WindowsUiStringKey.VoiceDetectionSummary, "Silence threshold {0} dB, gap {1} ms, minimum post-process {2} s.", "Seuil de silence {0} dB, pause {1} ms, post-traitement minimum {2} s.");

            Add(WindowsUiStringKey.BehaviorSection, "Behavior", "Comportement");
            // The Behavior section label starts a block whose settings each have an on/off pair of
            // hint texts and of detail texts below.
            Add(WindowsUiStringKey.ShowResultsWhileSpeaking, "Show results while speaking", "Afficher les résultats pendant la dictée");
            Add(WindowsUiStringKey.LiveTyping, "Live typing", "Saisie en direct");
            Add(WindowsUiStringKey.StoreInClipboard, "Store in clipboard", "Conserver dans le presse-papiers");
            Add(WindowsUiStringKey.ExplainSpellCheck, "Explain Spell Check", "Expliquer les corrections");
            Add(WindowsUiStringKey.ExplainSpellCheckHint, "Show grammar and spelling rule tooltips on each correction", "Affiche des info-bulles de règle grammaticale ou orthographique sur chaque correction");
            // Parallel processing has four texts: on and off hints and on and off details. Both
            // details end with the same "applies to the next recording" sentence used by the Live
            // typing details.
            Add(WindowsUiStringKey.ParallelOnHint, "Cleanup & translation update live as you speak", "Le nettoyage et la traduction se mettent à jour en direct pendant que vous parlez");
            Add(WindowsUiStringKey.ParallelOffHint, "Cleanup & translation run after recording stops", "Le nettoyage et la traduction s'exécutent après l'arrêt de l'enregistrement");
            // Refers to the Live typing setting by name. The French lowercase "saisie en direct"
            // matches the LiveTyping French label, so renaming that setting means updating this
            // text too.
            Add(WindowsUiStringKey.ParallelOnDetail, "Preview updates in Rensalor while you speak. Text is still inserted after recording stops unless Live typing is also on. A change during a recording applies to the next recording.", "L'aperçu se met à jour dans Rensalor pendant que vous parlez. Le texte n'est inséré qu'après l'arrêt, sauf si la saisie en direct est aussi activée. Un changement pendant un enregistrement s'applique au suivant.");
            Add(WindowsUiStringKey.ParallelOffDetail, "Cleanup and translation wait until recording stops. A change during a recording applies to the next recording.", "Le nettoyage et la traduction attendent la fin de l'enregistrement. Un changement pendant un enregistrement s'applique au suivant.");
            Add(WindowsUiStringKey.LiveTypingOnHint, "Text appears in the captured app while you speak", "Le texte apparaît dans l'application capturée pendant que vous parlez");
            Add(WindowsUiStringKey.LiveTypingOffHint, "Final text appears after you stop recording", "Le texte final apparaît après l'arrêt de l'enregistrement");
            // "Fast/Clean/translated" names the three possible finished results. The French keeps
            // "Fast/Clean" untranslated, as the Mode labels do.
            Add(WindowsUiStringKey.LiveTypingOnDetail, "The captured app receives progressively improved text while you speak. The finished Fast/Clean/translated result replaces that live text once. A change during a recording applies to the next recording.", "L'application capturée reçoit un texte progressivement amélioré pendant que vous parlez. Le résultat Fast/Clean/traduit remplace ce texte live une seule fois. Un changement pendant un enregistrement s'applique au suivant.");
            Add(WindowsUiStringKey.LiveTypingOffDetail, "Finished text is inserted after recording stops. A change during a recording applies to the next recording.", "Le texte terminé est inséré après l'arrêt de l'enregistrement. Un changement pendant un enregistrement s'applique au suivant.");
            // Describes three outcomes: on success standard paste is used, the prior clipboard is
            // restored only if still owned, and when insertion fails the result is copied instead.
            // ClipboardOnDetail below states the same outcomes in shorter words, so edits belong
            // in both.
            Add(WindowsUiStringKey.ClipboardOnHint, "Finished dictation and Apply results use standard paste. After a successful insertion, the prior clipboard is restored if Rensalor still owns it. If safe insertion cannot be completed, the finished result is copied to the clipboard.", "La dictée terminée et Appliquer utilisent le collage standard. Après une insertion réussie, le presse-papiers précédent est restauré si Rensalor le possède encore. Si l'insertion sûre échoue, le résultat est copié dans le presse-papiers.");
            // The off counterpart. The clipboard is left alone on success, and the same fallback
            // copy applies when insertion fails. The French names the Apply button "Appliquer",
            // matching the Apply label.
            Add(WindowsUiStringKey.ClipboardOffHint, "Finished dictation and Apply results are typed with direct Unicode insertion. The clipboard is untouched on a successful insertion. If safe insertion cannot be completed, the finished result is copied to the clipboard.", "La dictée terminée et Appliquer sont saisis en Unicode direct. Le presse-papiers n'est pas modifié en cas de succès. Si l'insertion sûre échoue, le résultat est copié dans le presse-papiers.");
            Add(WindowsUiStringKey.ClipboardOnDetail, "Standard paste is used. The prior clipboard is restored after a successful paste if Rensalor still owns it. If safe insertion cannot be completed, the finished result is copied to the clipboard.", "Le collage standard est utilisé. Le presse-papiers précédent est restauré après un collage réussi si Rensalor le possède encore. Si l'insertion sûre échoue, le résultat est copié dans le presse-papiers.");
            Add(WindowsUiStringKey.ClipboardOffDetail, "Direct Unicode insertion is used. The clipboard stays intact on success. If safe insertion cannot be completed, the finished result is copied to the clipboard.", "L'insertion Unicode directe est utilisée. Le presse-papiers reste intact en cas de succès. Si l'insertion sûre échoue, le résultat est copié dans le presse-papiers.");
            // This on/off pair of status lines is separate from ExplainSpellCheckHint, which
            // describes the option rather than its current state.
            Add(WindowsUiStringKey.ExplainSpellCheckOn, "Spell check will show grammar and spelling rule tooltips.", "La correction orthographique affichera des info-bulles de règles.");
            Add(WindowsUiStringKey.ExplainSpellCheckOff, "Spell check uses the existing plain corrected-text review.", "La correction orthographique utilise la relecture de texte corrigé existante.");

            Add(WindowsUiStringKey.VoiceOutputTts, "Voice Output (TTS)", "Sortie vocale (TTS)");
            Add(WindowsUiStringKey.ReadCompletedDictationAloud, "Read completed dictation aloud", "Lire la dictée terminée à voix haute");
            Add(WindowsUiStringKey.SpeakSelectedText, "Speak selected text", "Lire le texte sélectionné");
            // The French "Lire" here matches the French Speak label in the action picker, so the
            // instruction names the button the user will actually see.
            Add(WindowsUiStringKey.SpeakSelectedTextHint, "Double-press the hotkey and choose Speak. Windows uses backend TTS and local playback. Speak stays available even when automatic reading is off.", "Appuyez deux fois sur le raccourci et choisissez Lire. Windows utilise la synthèse vocale du backend et la lecture locale. Lire reste disponible même si la lecture automatique est désactivée.");
            Add(WindowsUiStringKey.VoiceAnalysis, "Voice Analysis", "Analyse vocale");
            Add(WindowsUiStringKey.VoiceAnalysisOnHint, "AI matches TTS voice & style to your speech", "L'IA adapte la voix et le style TTS à votre élocution");
            // Voice Analysis has a short on-hint and two status texts. Only the on status says the
            // profile is not saved.
            Add(WindowsUiStringKey.VoiceAnalysisOnStatus, "Automatic dictation matches TTS voice and style to this recording. The profile is not saved.", "La lecture automatique adapte la voix et le style TTS à cet enregistrement. Le profil n'est pas enregistré.");
            Add(WindowsUiStringKey.VoiceAnalysisOffStatus, "Automatic dictation uses the selected fixed voice.", "La lecture automatique utilise la voix fixe sélectionnée.");
            Add(WindowsUiStringKey.FallbackVoice, "Fallback voice", "Voix de secours");
            // Fallback voice label and hint. The hint's "in-memory recording reference" wording is
            // repeated in the TTS status and summary texts, which should change together.
            Add(WindowsUiStringKey.FallbackVoiceHint, "Used when no in-memory recording reference is available.", "Utilisée lorsqu'aucune référence d'enregistrement en mémoire n'est disponible.");
            // Uses an em dash in both languages as the separator between label and explanation.
            Add(WindowsUiStringKey.FixedVoiceHint, "Fixed voice — faster processing", "Voix fixe — traitement plus rapide");
            // TtsOnHint and TtsOffHint both end by saying Speak selected text stays available.
            // That shared sentence should be kept in both if either changes.
            Add(WindowsUiStringKey.TtsOnHint, "On: after text delivery finishes, the completed dictation is read aloud with the latest in-memory recording reference when available. Speak selected text stays available.", "Activé : une fois le texte livré, la dictée terminée est lue à voix haute avec la dernière référence en mémoire si elle est disponible. Lire le texte sélectionné reste disponible.");
            Add(WindowsUiStringKey.TtsOffHint, "Off: finished dictation is not read automatically. Speak selected text stays available.", "Désactivé : la dictée terminée n'est pas lue automatiquement. Lire le texte sélectionné reste disponible.");
            // The French moves {0} to the end of the sentence. Placeholders are matched by index,
            // not position, so both languages still take the same single argument, the fallback
            // voice name.
            Add(WindowsUiStringKey.TtsOnStatus, "Completed dictation uses the in-memory recording reference when available; {0} captured at recording start is the fallback.", "La dictée terminée utilise la référence d'enregistrement en mémoire si elle est disponible ; la voix de secours retenue au début de l'enregistrement est {0}.");
            Add(WindowsUiStringKey.TtsOffStatus, "Completed dictation is not read automatically.", "La dictée terminée n'est pas lue automatiquement.");
            // The on and off summaries both take the fallback voice as {0}. The off variant adds
            // that automatic reading is off.
            Add(WindowsUiStringKey.VoiceOutputOnSummary, "Automatic reading and Speak use the latest in-memory recording reference when available; {0} is the fallback.", "La lecture automatique et Lire utilisent la dernière référence d'enregistrement en mémoire si elle est disponible ; {0} sert de secours.");
            Add(WindowsUiStringKey.VoiceOutputOffSummary, "Speak uses the latest in-memory recording reference when available; {0} is the fallback. Automatic reading is off.", "Lire utilise la dernière référence d'enregistrement en mémoire si elle est disponible ; {0} sert de secours. La lecture automatique est désactivée.");

            Add(WindowsUiStringKey.Triggers, "Triggers", "Déclencheurs");
            // The limits "four", F12 and mouse buttons 3, 4 and 5 are fixed text. AtMostTriggers
            // takes the trigger count as a placeholder instead, and DebuggerReservedKey repeats
            // the F12 rule, so all three should agree.
            Add(WindowsUiStringKey.TriggersHint, "Press once to record. Double-press any configured trigger opens actions. Up to four keyboard, standalone modifier, or mouse-button triggers. Fn/Globe is not available on Windows. F12 is reserved for the debugger. Mouse buttons 3, 4, and 5 are supported.", "Appuyez une fois pour enregistrer. Appuyez deux fois sur un déclencheur configuré pour ouvrir les actions. Jusqu'à quatre déclencheurs clavier, modificateur seul ou bouton de souris. Fn/Globe n'est pas disponible sur Windows. F12 est réservé au débogueur. Les boutons de souris 3, 4 et 5 sont pris en charge.");
            Add(WindowsUiStringKey.TriggerType, "Type", "Type");
            // The three trigger kinds keyboard, modifier and mouse match the three kinds listed in
            // TriggersHint.
            Add(WindowsUiStringKey.TriggerKindKeyboard, "Keyboard", "Clavier");
            Add(WindowsUiStringKey.TriggerKindModifier, "Modifier", "Modificateur");
            Add(WindowsUiStringKey.TriggerKindMouse, "Mouse", "Souris");
            Add(WindowsUiStringKey.CustomActions, "Custom Actions", "Actions personnalisées");
            // Shortcuts 4 to 9 are six digits, which matches "the first six". If either number
            // changes, the other must change with it in both languages.
            Add(WindowsUiStringKey.CustomActionsHint, "All saved prompts appear in the double-press action picker; the first six use shortcuts 4-9.", "Tous les prompts enregistrés apparaissent dans le sélecteur d'actions (double appui) ; les six premiers utilisent les raccourcis 4-9.");
            // Ends with a colon (" :" in French) so it reads as a lead-in to whatever is shown
            // right after it.
            Add(WindowsUiStringKey.CustomActionsEmptyState, "Add custom prompts that appear in the action picker (double-tap). Try an example to get started:", "Ajoutez des prompts personnalisés qui apparaissent dans le sélecteur d'actions (double-tap). Essayez un exemple pour commencer :");

            Add(WindowsUiStringKey.Context, "Context", "Contexte");
            Add(WindowsUiStringKey.ContextHint, "Helps AI understand your domain, names, and jargon.", "Aide l'IA à comprendre votre domaine, vos noms et votre jargon.");
            Add(WindowsUiStringKey.AppTones, "App Tones", "Tons par application");
            // States that custom profiles match the executable filename and that only the resolved
            // instruction leaves the device. ExecutableHint and AppToneCustomProfile describe the
            // same filename rule.
            Add(WindowsUiStringKey.AppTonesHint, "Clean mode uses the captured destination executable. Built-in profiles can be edited or reset. Custom profiles match the executable filename, not the window title. Window titles and executable names stay on this device; only the resolved instruction is sent for cleanup.", "Le mode Clean utilise l'exécutable de destination capturé. Les profils intégrés peuvent être modifiés ou réinitialisés. Les profils personnalisés correspondent au nom de fichier de l'exécutable, pas au titre de la fenêtre. Les titres et noms d'exécutable restent sur cet appareil ; seule l'instruction résolue est envoyée pour le nettoyage.");
            Add(WindowsUiStringKey.AppName, "App name", "Nom de l'app");
            Add(WindowsUiStringKey.Executable, "Executable", "Exécutable");
            // Filename only, with or without .exe. Compare AppToneCustomProfile, which appends
            // ".exe" after its placeholder itself.
            Add(WindowsUiStringKey.ExecutableHint, "Filename only, with or without .exe. Paths are ignored. Window titles are not used.", "Nom de fichier uniquement, avec ou sans .exe. Les chemins sont ignorés. Les titres de fenêtre ne sont pas utilisés.");
            // Another French entry with the typographic apostrophe (Utiliser l’app), unlike the
            // straight apostrophe in AppName just above.
            Add(WindowsUiStringKey.UseCurrentApp, "Use current app", "Utiliser l’app actuelle");
            Add(WindowsUiStringKey.CurrentAppUnavailable, "Current app unavailable", "App actuelle indisponible");
            Add(WindowsUiStringKey.Instruction, "Instruction", "Instruction");
            Add(WindowsUiStringKey.Dictionary, "Dictionary", "Dictionnaire");
            Add(WindowsUiStringKey.AutoLearnFromEdits, "Auto-learn from edits", "Apprentissage auto des corrections");
            Add(WindowsUiStringKey.Words, "Words", "Mots");
            Add(WindowsUiStringKey.LearnedCorrections, "Learned corrections", "Corrections apprises");
            // "Newest first" describes list order, and the snapshot sentence describes Cleanup and
            // Spell Check. Neither is a placeholder, so the text does not follow any setting.
            Add(WindowsUiStringKey.LearnedCorrectionsHint, "Newest first. Edit or delete a pair without saving unsaved words or context. Cleanup and Spell Check keep the snapshot captured when they started.", "Les plus récentes d'abord. Modifiez ou supprimez une paire sans enregistrer les mots ou le contexte non sauvés. Le nettoyage et la correction orthographique conservent l'instantané capturé à leur démarrage.");
            Add(WindowsUiStringKey.NoLearnedCorrections, "No learned corrections yet.", "Aucune correction apprise.");
            Add(WindowsUiStringKey.SearchCorrections, "Search corrections", "Rechercher dans les corrections");
            Add(WindowsUiStringKey.NoMatchingCorrections, "No matching corrections.", "Aucune correction correspondante.");
            // Heard and Replace with label the two halves of a learned correction pair, matching
            // the pair wording in LearnedCorrectionsHint.
            Add(WindowsUiStringKey.SaveAll, "Save all", "Tout enregistrer");
            Add(WindowsUiStringKey.Heard, "Heard", "Entendu");
            Add(WindowsUiStringKey.ReplaceWith, "Replace with", "Remplacer par");
            Add(WindowsUiStringKey.Statistics, "Statistics", "Statistiques");
            Add(WindowsUiStringKey.Recorded, "Recorded", "Enregistré");
            // The French "Mots/min" spells out what the English abbreviation WPM stands for.
            Add(WindowsUiStringKey.AverageWpm, "Average WPM", "Mots/min moyen");
            Add(WindowsUiStringKey.TimeSaved, "Time saved", "Temps gagné");
            Add(WindowsUiStringKey.Words24h, "Words (24h)", "Mots (24 h)");
            Add(WindowsUiStringKey.FirstUse, "First use", "Première utilisation");
            // The week and month ages have no singular/plural split. With 1 they give "1 wk" and
            // "1 mo", and with 3 they give "3 sem." and "3 mois" in French, where "mois" is the
            // same in both numbers.
            Add(WindowsUiStringKey.UsageAgeWeeks, "{0} wk", "{0} sem.");
            Add(WindowsUiStringKey.UsageAgeMonths, "{0} mo", "{0} mois");
            // The three accuracy placeholders cover Auto-learn being off, no samples yet and not
            // signed in. Each is a separate key, so the choice between them is made by whatever
            // looks these up.
            Add(WindowsUiStringKey.AccuracyNeedsAutoLearn, "Turn on Auto-learn to measure how accurate your dictations are.", "Activez l'apprentissage auto pour mesurer la précision de vos dictées.");
            Add(WindowsUiStringKey.AccuracyNeedsSamples, "Accuracy will appear after you edit a transcription.", "La précision apparaîtra après la correction d'une transcription.");
            Add(WindowsUiStringKey.AccuracyNeedsSignIn, "Sign in to measure dictation accuracy for this account.", "Connectez-vous pour mesurer la précision de dictée de ce compte.");
            Add(WindowsUiStringKey.CurrentAccuracy, "Current accuracy", "Précision actuelle");
            Add(WindowsUiStringKey.RecentAccuracy, "Recent accuracy", "Précision récente");
            Add(WindowsUiStringKey.CheckedWords, "Checked words", "Mots vérifiés");
            Add(WindowsUiStringKey.ChangedWords, "Changed words", "Mots modifiés");
            Add(WindowsUiStringKey.MeasuredTranscriptions, "Measured transcriptions", "Transcriptions mesurées");
            Add(WindowsUiStringKey.PerfectTranscriptions, "Perfect transcriptions", "Transcriptions parfaites");
            Add(WindowsUiStringKey.AccuracyTrend, "Accuracy trend", "Tendance de précision");
            Add(WindowsUiStringKey.ResetStatistics, "Reset statistics", "Réinitialiser les statistiques");
            // Hint, confirmation and failure texts for resetting statistics. The confirmation says
            // the action cannot be undone in both languages.
            Add(WindowsUiStringKey.ResetStatisticsHint, "Clears word count, recording time, and accuracy for this signed-in account. Stored locally and isolated by account.", "Efface le nombre de mots, le temps d'enregistrement et la précision de ce compte connecté. Stocké localement et isolé par compte.");
            Add(WindowsUiStringKey.ResetStatisticsConfirm, "This will permanently reset your word count, recording time, and accuracy for this account. This action cannot be undone.", "Cela réinitialisera définitivement le nombre de mots, le temps d'enregistrement et la précision de ce compte. Cette action est irréversible.");
            Add(WindowsUiStringKey.ResetStatisticsFailed, "Rensalor could not reset the local statistics file.", "Rensalor n'a pas pu réinitialiser le fichier de statistiques local.");
            Add(WindowsUiStringKey.OfflineRecovery, "Offline recovery", "Récupération hors ligne");
            Add(WindowsUiStringKey.RecoveredRecordings, "Recovered recordings", "Enregistrements récupérés");
            // For example, 4 gives "Recovered recordings (4)" and "Enregistrements récupérés (4)".
            Add(WindowsUiStringKey.RecoveredRecordingsCount, "Recovered recordings ({0})", "Enregistrements récupérés ({0})");
            // The French reorders the sentence but keeps both indexes. With 20 and 35 it gives
            // "Showing latest 20 of 35" and "20 plus récents sur 35".
            Add(WindowsUiStringKey.ShowingLatestOf, "Showing latest {0} of {1}", "{0} plus récents sur {1}");
            // A hyphen separates session and chunk. With 2 and 5 it reads "Session 2 - chunk 5",
            // and "segment" in French.
            Add(WindowsUiStringKey.SessionChunkLabel, "Session {0} - chunk {1}", "Session {0} - segment {1}");
            Add(WindowsUiStringKey.CopyRecoveredText, "Copy recovered text", "Copier le texte récupéré");
            Add(WindowsUiStringKey.RemoveFromRecoveredHistory, "Remove from recovered history", "Retirer de l'historique récupéré");
            Add(WindowsUiStringKey.SignInToViewRecovery, "Sign in to view account recovery data.", "Connectez-vous pour voir les données de récupération du compte.");
            // The French text is identical to CopyRecoveredText even though the English differs
            // ("Copy recovered" vs "Copy recovered text").
            Add(WindowsUiStringKey.CopyRecovered, "Copy recovered", "Copier le texte récupéré");
            Add(WindowsUiStringKey.ClearHistory, "Clear history", "Effacer l'historique");
            Add(WindowsUiStringKey.DeleteQueuedAudio, "Delete queued audio", "Supprimer l'audio en file");
            // Says recovered text is only copied and never inserted. RecoveredCopied and
            // RecoveredCopiedClipboard describe the same copy-only outcome.
            Add(WindowsUiStringKey.OfflineRecoveryHint, "Pending audio is encrypted with your Windows account. Recovered text is copied only and never inserted into the currently focused app.", "L'audio en attente est chiffré avec votre compte Windows. Le texte récupéré est uniquement copié et n'est jamais inséré dans l'application au premier plan.");
            Add(WindowsUiStringKey.Diagnostics, "Diagnostics", "Diagnostics");
            Add(WindowsUiStringKey.VersionBuild, "Version / build", "Version / build");
            Add(WindowsUiStringKey.WindowsLabel, "Windows", "Windows");
            Add(WindowsUiStringKey.Channel, "Channel", "Canal");
            Add(WindowsUiStringKey.Backend, "Backend", "Backend");
            Add(WindowsUiStringKey.EncryptedRecoveryChunks, "Encrypted recovery chunks", "Segments de récupération chiffrés");
            Add(WindowsUiStringKey.LastFailure, "Last failure", "Dernier échec");
            Add(WindowsUiStringKey.Latency, "Latency", "Latence");
            Add(WindowsUiStringKey.NoLatencySamplesYet, "No latency samples yet", "Aucun échantillon de latence");
            // Same texts as the generic Input key but a separate entry, so the diagnostics row can
            // be reworded on its own.
            Add(WindowsUiStringKey.DiagnosticInput, "Input", "Entrée");
            Add(WindowsUiStringKey.NoDefaultInput, "No default input", "Aucune entrée par défaut");
            Add(WindowsUiStringKey.UnknownInput, "Unknown input", "Entrée inconnue");
            Add(WindowsUiStringKey.DebugArtifacts, "Debug artifacts", "Artefacts de débogage");
            Add(WindowsUiStringKey.CopyReport, "Copy report", "Copier le rapport");
            Add(WindowsUiStringKey.SaveLatestDictationAudio, "Save latest dictation audio for debugging", "Enregistrer le dernier audio de dictée pour le débogage");
            // Describes how long the WAV stays on disk: until the next recording or until the
            // option is disabled.
            Add(WindowsUiStringKey.DiagnosticAudioHint, "Privacy-sensitive opt-in. When enabled, the latest WAV remains on disk until the next recording or until this option is disabled.", "Option sensible pour la confidentialité. Une fois activée, le dernier WAV reste sur le disque jusqu'au prochain enregistrement ou jusqu'à la désactivation.");
            Add(WindowsUiStringKey.About, "About", "À propos");
            Add(WindowsUiStringKey.AboutProduct, "Rensalor Windows alpha", "Rensalor Windows alpha");
            // Mentions the Mac settings layout in running text. It is the only text in the About
            // block beyond the product line.
            Add(WindowsUiStringKey.AboutHint, "Matches the Mac settings information architecture while Windows-specific features are filled in.", "Reprend l'architecture d'information des réglages Mac pendant que les fonctions spécifiques à Windows sont complétées.");
            Add(WindowsUiStringKey.SessionTranscript, "Session transcript", "Transcription de la session");
            // Uses the typographic apostrophe in the French "Forme d’onde", matching UseCurrentApp
            // rather than the straight apostrophe used elsewhere.
            Add(WindowsUiStringKey.AudioWaveform, "Audio waveform", "Forme d’onde audio");
            Add(WindowsUiStringKey.LiveTranscription, "Live transcription", "Transcription en direct");
            Add(WindowsUiStringKey.PostProcessed, "Post-processed", "Post-traitée");
            Add(WindowsUiStringKey.LatestTranscript, "Latest Transcript", "Dernière transcription");
            Add(WindowsUiStringKey.DiagnosticNone, "None", "Aucun");
            // The middle dot "·" separates counts. For example, 2 and 1 give "2 pending · 1
            // failed" and "2 en attente · 1 en échec".
            Add(WindowsUiStringKey.DiagnosticQueueFormat, "{0} pending · {1} failed", "{0} en attente · {1} en échec");
            // Three counts joined by middle dots. With 3, 0 and 5 it gives "3 pending encrypted ·
            // 0 failed · 5 recovered".
            Add(WindowsUiStringKey.OfflineRecoveryCounts, "{0} pending encrypted · {1} failed · {2} recovered", "{0} chiffrés en attente · {1} en échec · {2} récupérés");
            // Four placeholders, of which only {1} and {2} carry labels. {0} and {3} are bare, so
            // their meaning depends entirely on the arguments supplied. RecoveredTranscriptSimple
            // below keeps only two bare slots.
            Add(WindowsUiStringKey.RecoveredTranscriptSession, "{0} · session {1} · chunk {2} · {3}", "{0} · session {1} · segment {2} · {3}");
            Add(WindowsUiStringKey.RecoveredTranscriptSimple, "{0} · {1}", "{0} · {1}");
            // Same title text as CoachWelcomeTitle but a different key, so onboarding and coaching
            // can change their greeting separately.
            Add(WindowsUiStringKey.OnboardingWelcomeTitle, "Welcome to Rensalor!", "Bienvenue sur Rensalor !");
            Add(WindowsUiStringKey.OnboardingGetStarted, "Get started", "Commencer");
            Add(WindowsUiStringKey.OnboardingQuitRensalor, "Quit Rensalor", "Quitter Rensalor");
            // {0} is the shortcut text. For example, "Ctrl+Shift+D" gives "Press Ctrl+Shift+D to
            // start dictating, then press it again to stop."
            Add(WindowsUiStringKey.OnboardingWelcomeBody, "Rensalor transcribes your voice to text on Windows. It lives in the system tray. Press {0} to start dictating, then press it again to stop.", "Rensalor transcrit votre voix en texte sur Windows. Il vit dans la zone de notification. Appuyez sur {0} pour dicter, puis appuyez à nouveau pour arrêter.");
            Add(WindowsUiStringKey.OnboardingMicrophoneTitle, "Microphone Access", "Accès au microphone");
            // Explains that Windows desktop apps have no one-click microphone grant. The
            // microphone detail texts near the top say the same, so keep them consistent.
            Add(WindowsUiStringKey.OnboardingMicrophoneBody, "Rensalor uses your microphone to transcribe your voice. Windows desktop apps have no one-click microphone grant, so you can open Microphone privacy settings if dictation is silent, then continue.", "Rensalor utilise votre microphone pour transcrire votre voix. Les applications de bureau Windows n'ont pas d'autorisation microphone en un clic : ouvrez les paramètres de confidentialité du microphone si la dictée est silencieuse, puis continuez.");
            Add(WindowsUiStringKey.OnboardingSignInTitle, "Sign In", "Connexion");
            Add(WindowsUiStringKey.OnboardingSignInSubtitle, "Enter your email to receive a sign-in link, or continue with Google.", "Entrez votre email pour recevoir un lien de connexion, ou continuez avec Google.");
            Add(WindowsUiStringKey.OnboardingShortcutTitle, "Your Recording Shortcut", "Votre raccourci d'enregistrement");
            // Warns that insertion into elevated windows may fail. Like the other onboarding
            // bodies it takes the shortcut as {0}.
            Add(WindowsUiStringKey.OnboardingShortcutBody, "Use {0} in any app. Press once to start or stop recording; double-press to open text actions. Insertion into elevated or administrator windows may fail. Windows does not provide a permission that can fix that.", "Utilisez {0} dans n'importe quelle application. Appuyez une fois pour démarrer ou arrêter ; appuyez deux fois pour ouvrir les actions texte. L'insertion dans une fenêtre élevée ou administrateur peut échouer. Windows ne fournit pas d'autorisation pour corriger cela.");
            Add(WindowsUiStringKey.OnboardingLanguageTitle, "Choose Your Language", "Choisissez votre langue");
            Add(WindowsUiStringKey.OnboardingLanguageBody, "Auto-detect works well for most people. Choose a specific language when you always dictate in the same one.", "La détection automatique convient à la plupart des utilisateurs. Choisissez une langue si vous dictez toujours dans la même.");
            // Gives a next step: stay signed in and try again.
            Add(WindowsUiStringKey.OnboardingLanguageSaveFailed, "Could not save your speaking language. Stay signed in and try again.", "Impossible d'enregistrer votre langue parlée. Restez connecté et réessayez.");
            Add(WindowsUiStringKey.OnboardingTestTitle, "Test Your First Dictation", "Testez votre première dictée");
            // Uses the single ellipsis character "…", while most progress texts use three periods
            // "...". A search for one form will not match the other.
            Add(WindowsUiStringKey.OnboardingTestPlaceholder, "Your test transcription will appear here…", "Votre transcription de test apparaîtra ici…");
            Add(WindowsUiStringKey.OnboardingFinishWithoutTest, "Finish without test", "Terminer sans tester");
            Add(WindowsUiStringKey.OnboardingDoneTitle, "You're all set!", "Tout est prêt !");
            Add(WindowsUiStringKey.OnboardingSettingsInstruction, "Click Rensalor in the system tray for settings", "Cliquez sur Rensalor dans la zone de notification pour ouvrir les réglages");
            Add(WindowsUiStringKey.OnboardingLetsGo, "Let's go", "C'est parti");
            Add(WindowsUiStringKey.OnboardingFinishFailed, "Could not finish setup. Try again.", "Impossible de terminer la configuration. Réessayez.");
            Add(WindowsUiStringKey.OnboardingSignInCancelled, "Sign-in was cancelled.", "La connexion a été annulée.");
            // Same texts as OpeningGoogle further down, and the next entry matches
            // FinishSignInInBrowser. The onboarding and settings flows have separate keys for
            // identical wording.
            Add(WindowsUiStringKey.OnboardingOpeningGoogle, "Opening Google...", "Ouverture de Google...");
            Add(WindowsUiStringKey.OnboardingFinishGoogleInBrowser, "Finish sign-in in your browser.", "Terminez la connexion dans votre navigateur.");
            Add(WindowsUiStringKey.OnboardingGoogleTimedOut, "Google sign-in timed out.", "La connexion Google a expiré.");
            // {0} is the shortcut. The text says insertion into this window is not required, which
            // separates the onboarding test from real dictation.
            Add(WindowsUiStringKey.OnboardingTestBody, "Press {0} and say a short sentence. When the finished transcript appears, setup can continue. Insertion into this window is not required.", "Appuyez sur {0} et dites une courte phrase. Lorsque la transcription terminée apparaît, la configuration peut continuer. L'insertion dans cette fenêtre n'est pas requise.");
            Add(WindowsUiStringKey.OnboardingDictateInstruction, "Press {0} to start, then press again to stop", "Appuyez sur {0} pour démarrer, puis à nouveau pour arrêter");
            // The three listed actions, rewrite, translate and spell-check, are repeated word for
            // word in CoachFirstTranscriptionBody.
            Add(WindowsUiStringKey.OnboardingActionsInstruction, "Double-press {0} to rewrite, translate, or spell-check", "Appuyez deux fois sur {0} pour réécrire, traduire ou corriger");
            Add(WindowsUiStringKey.CoachWelcomeTitle, "Welcome to Rensalor!", "Bienvenue sur Rensalor !");
            Add(WindowsUiStringKey.CoachWelcomeBody, "Look for Rensalor in your system tray. Press {0} to start dictating, then press it again to stop.", "Cherchez Rensalor dans la zone de notification. Appuyez sur {0} pour dicter, puis appuyez à nouveau pour arrêter.");
            Add(WindowsUiStringKey.CoachFirstWeekTitle, "One week with Rensalor!", "Une semaine avec Rensalor !");
            // The "~" before {1} is fixed text. For example, 1200 and 20 give "You've transcribed
            // 1200 words and saved ~20 minutes of typing."
            Add(WindowsUiStringKey.CoachFirstWeekBody, "You've transcribed {0} words and saved ~{1} minutes of typing. Keep it up!", "Vous avez transcrit {0} mots et économisé ~{1} minutes de frappe. Continuez !");
            Add(WindowsUiStringKey.CoachDailyNudgeTitle, "Don't forget Rensalor!", "N'oubliez pas Rensalor !");
            // "3×" uses the multiplication sign, not the letter x, and the same figure appears in
            // CoachFiveHundredWordsBody.
            Add(WindowsUiStringKey.CoachDailyNudgeBody, "You didn't transcribe anything yesterday. Press {0} and speak — it's 3× faster than typing.", "Vous n'avez rien transcrit hier. Appuyez sur {0} et parlez — c'est 3× plus rapide que taper.");
            Add(WindowsUiStringKey.CoachFirstTranscriptionTitle, "Your first transcription!", "Votre première transcription !");
            Add(WindowsUiStringKey.CoachFirstTranscriptionBody, "Double-press {0} to rewrite, translate, or spell-check any selected text.", "Appuyez deux fois sur {0} pour réécrire, traduire ou corriger l'orthographe du texte sélectionné.");
            // "500" is fixed text, not a placeholder, so the title does not follow any threshold
            // value elsewhere.
            Add(WindowsUiStringKey.CoachFiveHundredWordsTitle, "500 words transcribed!", "500 mots transcrits !");
            Add(WindowsUiStringKey.CoachFiveHundredWordsBody, "You're speaking 3× faster than typing. Imagine how much time you'll save this month!", "Vous parlez 3× plus vite que vous tapez. Imaginez le temps que vous gagnerez ce mois-ci !");
            Add(WindowsUiStringKey.CoachTtsDiscoveryTitle, "New: AI Voice Output!", "Nouveau : Synthèse vocale IA !");
            // Mistral Voxtral TTS is a product name and stays untranslated in the French.
            Add(WindowsUiStringKey.CoachTtsDiscoveryBody, "Rensalor can now read your text aloud with Mistral Voxtral TTS. Want to try it?", "Rensalor peut maintenant lire vos textes à voix haute avec Mistral Voxtral TTS. Voulez-vous essayer ?");
            // The three daily-stats bodies cover no use yet, no use in 24 hours and active use.
            // The first takes the shortcut and the other two take word counts.
            Add(WindowsUiStringKey.DailyStatsFirstUseBody, "You haven't transcribed anything yet — tap {0} and start talking!", "Vous n'avez encore rien transcrit — appuyez sur {0} et commencez à parler !");
            Add(WindowsUiStringKey.DailyStatsInactiveBody, "🚀 {0} words all-time! You haven't used Rensalor in the last 24h — give it a go.", "🚀 {0} mots au total ! Vous n'avez pas utilisé Rensalor ces 24 dernières heures — lancez-vous.");
            // For example, 150 and 4200 give "🔥 150 words in the last 24h · 🚀 4200 all-time — keep
            // it up!". Each emoji lies outside the Basic Multilingual Plane and takes two UTF-16
            // chars in a .NET string, which counts when measuring Length.
            Add(WindowsUiStringKey.DailyStatsActiveBody, "🔥 {0} words in the last 24h · 🚀 {1} all-time — keep it up!", "🔥 {0} mots ces 24 dernières heures · 🚀 {1} au total — continuez !");
            Add(WindowsUiStringKey.UpgradeLimitTitle, "You've hit your free limit", "Vous avez atteint votre limite");
            Add(WindowsUiStringKey.UpgradeBody, "Upgrade to Pro for unlimited transcriptions, actions, and translations — no caps, ever.", "Passez à Pro pour des transcriptions, actions et traductions illimitées — sans aucune limite.");
            Add(WindowsUiStringKey.GoPro, "Go Pro", "Passer à Pro");
            // The weekly and trial footers differ only in "next week" and "tomorrow". Both reset
            // times are fixed text, not placeholders.
            Add(WindowsUiStringKey.UpgradeFooterWeekly, "Resets next week · or go Pro now", "Réinitialisation la semaine prochaine · ou passez à Pro maintenant");
            Add(WindowsUiStringKey.UpgradeFooterTrial, "Resets tomorrow · or go Pro now", "Réinitialisation demain · ou passez à Pro maintenant");
            Add(WindowsUiStringKey.HeardAboutTitle, "Where did you hear about Rensalor?", "Comment avez-vous connu Rensalor ?");
            // The body says the question can be skipped. The Skip label is the shared generic key
            // near the top.
            Add(WindowsUiStringKey.HeardAboutBody, "This helps us understand how people find Rensalor. Skip if you prefer not to say.", "Cela nous aide à comprendre comment on découvre Rensalor. Passez si vous préférez ne pas le dire.");
            Add(WindowsUiStringKey.HeardAboutReddit, "Reddit", "Reddit");
            Add(WindowsUiStringKey.HeardAboutLinkedIn, "LinkedIn", "LinkedIn");
            Add(WindowsUiStringKey.HeardAboutGoogle, "Google", "Google");
            Add(WindowsUiStringKey.HeardAboutFriend, "Friend", "Un ami");
            // The five heard-about choices are Reddit, LinkedIn, Google, Friend and Other. Only
            // the last two are translated.
            Add(WindowsUiStringKey.HeardAboutOther, "Other", "Autre");
            Add(WindowsUiStringKey.DeleteAccountTitle, "Delete Rensalor account", "Supprimer le compte Rensalor");
            Add(WindowsUiStringKey.DeleteAccountHeading, "Permanently delete this account", "Supprimer définitivement ce compte");
            Add(WindowsUiStringKey.DeleteAccountWarning, "This removes your Rensalor account, cloud dictionary, usage data, and subscription access. This cannot be undone.", "Cela supprime votre compte Rensalor, le dictionnaire cloud, les données d'usage et l'accès à l'abonnement. Cette action est irréversible.");
            Add(WindowsUiStringKey.ConfirmAccountEmail, "Confirm account email", "Confirmer l'email du compte");
            // DELETE stays in English in the French text, so the word to type is the same whatever
            // the interface language. TypeDeleteExactly repeats it.
            Add(WindowsUiStringKey.TypeDelete, "Type DELETE", "Saisissez DELETE");
            Add(WindowsUiStringKey.CurrentPasswordIfSet, "Current password (only if this account has one)", "Mot de passe actuel (uniquement si ce compte en a un)");
            Add(WindowsUiStringKey.DeletePermanently, "Delete permanently", "Supprimer définitivement");
            // EmailMismatch and TypeDeleteExactly are the two confirmation errors of the delete
            // dialog.
            Add(WindowsUiStringKey.EmailMismatch, "The confirmation email does not match this account.", "L'email de confirmation ne correspond pas à ce compte.");
            Add(WindowsUiStringKey.TypeDeleteExactly, "Type DELETE exactly to continue.", "Saisissez DELETE exactement pour continuer.");
            Add(WindowsUiStringKey.MagicLinkTitle, "Sign in to Rensalor", "Connexion à Rensalor");
            Add(WindowsUiStringKey.MagicLinkHeading, "Continue with email", "Continuer avec l'email");
            // Says no password is required. CurrentPasswordIfSet above is only for account
            // deletion.
            Add(WindowsUiStringKey.MagicLinkBody, "Rensalor will email you a secure, one-time sign-in link. No password is required.", "Rensalor vous enverra un lien de connexion sécurisé à usage unique. Aucun mot de passe n'est requis.");
            Add(WindowsUiStringKey.HaveReferralCode, "Have a referral code?", "Code parrainage ?");
            Add(WindowsUiStringKey.ReferralCode, "Referral code", "Code parrainage");
            Add(WindowsUiStringKey.SendSignInLink, "Send sign-in link", "Envoyer le lien de connexion");
            Add(WindowsUiStringKey.ResendLink, "Resend link", "Renvoyer le lien");
            Add(WindowsUiStringKey.EnterValidEmail, "Enter a valid email address.", "Entrez une adresse email valide.");
            Add(WindowsUiStringKey.SendingSignInLink, "Sending your secure sign-in link...", "Envoi de votre lien de connexion sécurisé...");
            // {0} is the address the link was sent to. The text asks the user to confirm in the
            // browser and then return.
            Add(WindowsUiStringKey.LinkSentToEmail, "Link sent to {0}. Open it in your browser, confirm sign-in, then return here.", "Lien envoyé à {0}. Ouvrez-le dans votre navigateur, confirmez la connexion, puis revenez ici.");
            Add(WindowsUiStringKey.SignedIn, "Signed in.", "Connecté.");
            // Names the Resend link button in running text, and SignInTimedOut does the same. The
            // French "Renvoyer le lien" matches the ResendLink label, so the three must be renamed
            // together.
            Add(WindowsUiStringKey.LinkExpiredResend, "That link expired. Choose Resend link to get a new one.", "Ce lien a expiré. Choisissez Renvoyer le lien pour en obtenir un nouveau.");
            // The network and server-timeout waiting texts both say "retrying", unlike the final
            // SignInTimedOut text, which asks the user to act.
            Add(WindowsUiStringKey.WaitingNetworkRetry, "Waiting for the link confirmation. Network unavailable; retrying...", "En attente de la confirmation du lien. Réseau indisponible ; nouvel essai...");
            Add(WindowsUiStringKey.WaitingTimeoutRetry, "Waiting for the link confirmation. The server timed out; retrying...", "En attente de la confirmation du lien. Le serveur a expiré ; nouvel essai...");
            Add(WindowsUiStringKey.SignInTimedOut, "Sign-in timed out. Choose Resend link to try again.", "La connexion a expiré. Choisissez Renvoyer le lien pour réessayer.");
            Add(WindowsUiStringKey.EditLearnedCorrection, "Edit learned correction", "Modifier la correction apprise");
            // For example, 3 gives "3× learned" and "3× appris", using the multiplication sign.
            Add(WindowsUiStringKey.LearnedCountFormat, "{0}× learned", "{0}× appris");
            // The edit and delete "Automation" texts carry {0} so each row's button text is
            // distinct, unlike the plain EditLearnedCorrection title above.
            Add(WindowsUiStringKey.EditLearnedCorrectionAutomation, "Edit learned correction {0}", "Modifier la correction apprise {0}");
            Add(WindowsUiStringKey.DeleteLearnedCorrectionAutomation, "Delete learned correction {0}", "Supprimer la correction apprise {0}");
            Add(WindowsUiStringKey.LastTranscription, "Last transcription", "Dernière transcription");
            Add(WindowsUiStringKey.CopyLastTranscription, "Copy last transcription", "Copier la dernière transcription");
            Add(WindowsUiStringKey.ShowInRensalor, "Show in Rensalor", "Afficher dans Rensalor");
            Add(WindowsUiStringKey.ShowRensalor, "Show Rensalor", "Afficher Rensalor");
            Add(WindowsUiStringKey.Exit, "Exit", "Quitter");
            // Copy success, the short failure title and the full failure body for the last
            // transcription are three separate keys.
            Add(WindowsUiStringKey.LastTranscriptionCopied, "Last transcription copied.", "Dernière transcription copiée.");
            Add(WindowsUiStringKey.CouldNotCopy, "Could not copy", "Impossible de copier");
            Add(WindowsUiStringKey.CouldNotCopyLastTranscription, "The last transcription could not be copied.", "La dernière transcription n'a pas pu être copiée.");
            Add(WindowsUiStringKey.RensalorFailed, "Rensalor failed", "Échec de Rensalor");
            // The French adds a space before the colon, so the two templates differ by more than
            // wording. With "Failed" and a detail text the English reads "Failed: detail".
            Add(WindowsUiStringKey.StatusWithDetail, "{0}: {1}", "{0} : {1}");
            Add(WindowsUiStringKey.RensalorStatus, "Rensalor - {0}", "Rensalor - {0}");
            Add(WindowsUiStringKey.DictionaryUpdated, "Dictionary updated", "Dictionnaire mis à jour");
            // The \" pairs are C# escapes for straight double quotes inside the literal. The
            // French uses guillemets with inner spaces instead. For example, a word W gives "W"
            // added to dictionary, and « W » ajouté au dictionnaire.
            Add(WindowsUiStringKey.AutoLearnSingleAdded, "\"{0}\" added to dictionary", "« {0} » ajouté au dictionnaire");
            // {0} is a count and {1} a list. With 3 and "alpha, beta, gamma" it gives "3 words
            // added: alpha, beta, gamma". How the list is joined comes from the supplied text.
            Add(WindowsUiStringKey.AutoLearnMultipleAdded, "{0} words added: {1}", "{0} mots ajoutés : {1}");

            // ActionsTitle repeats the Actions text used by TabActions and ActionsUsage under its
            // own key.
            Add(WindowsUiStringKey.ActionsTitle, "Actions", "Actions");
            Add(WindowsUiStringKey.RensalorActions, "Rensalor actions", "Actions Rensalor");
            Add(WindowsUiStringKey.Rewrite, "Rewrite", "Réécrire");
            Add(WindowsUiStringKey.Translate, "Translate", "Traduire");
            Add(WindowsUiStringKey.Summarize, "Summarize", "Résumer");
            Add(WindowsUiStringKey.Summary, "Summary", "Résumé");
            Add(WindowsUiStringKey.CopySummary, "Copy summary", "Copier le résumé");
            Add(WindowsUiStringKey.SpellCheck, "Spell check", "Orthographe");
            Add(WindowsUiStringKey.Speak, "Speak", "Lire");
            Add(WindowsUiStringKey.CustomAction, "Custom action", "Action personnalisée");
            Add(WindowsUiStringKey.Action, "Action", "Action");
            // The tone list runs from Standard to Mad Max. "Mad Max" is kept unchanged in the
            // French slot.
            Add(WindowsUiStringKey.RewriteTone, "Rewrite tone", "Ton de réécriture");
            Add(WindowsUiStringKey.ToneStandard, "Standard", "Standard");
            Add(WindowsUiStringKey.ToneFormal, "Formal", "Formel");
            Add(WindowsUiStringKey.ToneCasual, "Casual", "Décontracté");
            Add(WindowsUiStringKey.ToneConcise, "Concise", "Concis");
            Add(WindowsUiStringKey.ToneFriendly, "Friendly", "Amical");
            Add(WindowsUiStringKey.ToneAssertive, "Assertive", "Affirmé");
            Add(WindowsUiStringKey.ToneMadMax, "Mad Max", "Mad Max");
            Add(WindowsUiStringKey.Original, "Original", "Original");
            Add(WindowsUiStringKey.Result, "Result", "Résultat");
            Add(WindowsUiStringKey.Changes, "Changes", "Modifications");
            // The single message for a spell check that finds nothing. It has no placeholder.
            Add(WindowsUiStringKey.NoSpellingErrors, "No spelling or grammar errors found.", "Aucune faute d'orthographe ou de grammaire trouvée.");

            // Same English text as StatusRecording, and the French "Enregistrement" is also shared
            // with Saving further down, but without the dots.
            Add(WindowsUiStringKey.Recording, "Recording", "Enregistrement");
            Add(WindowsUiStringKey.Listening, "Listening...", "Écoute...");
            Add(WindowsUiStringKey.Stopping, "Stopping...", "Arrêt...");
            Add(WindowsUiStringKey.Cleaning, "Cleaning...", "Nettoyage...");
            // {0} is the target language name. For example, "French" gives "Translating to
            // French...".
            Add(WindowsUiStringKey.TranslatingTo, "Translating to {0}...", "Traduction vers {0}...");
            Add(WindowsUiStringKey.NotSignedIn, "Not signed in.", "Non connecté.");
            Add(WindowsUiStringKey.SignedOut, "Signed out.", "Déconnecté.");
            // SignedInAs takes one argument and SignedInAsPlan takes two. The plan variant puts
            // {1} in parentheses after the name.
            Add(WindowsUiStringKey.SignedInAs, "Signed in as {0}", "Connecté en tant que {0}");
            Add(WindowsUiStringKey.SignedInAsPlan, "Signed in as {0} ({1})", "Connecté en tant que {0} ({1})");
            // Both plan texts carry their own "Plan:" prefix, so any template they are placed into
            // receives that prefix too.
            Add(WindowsUiStringKey.PlanPro, "Plan: Rensalor Pro", "Offre : Rensalor Pro");
            Add(WindowsUiStringKey.PlanFree, "Plan: Free", "Offre : Gratuit");
            Add(WindowsUiStringKey.ReferralCopied, "Referral link copied.", "Lien de parrainage copié.");
            Add(WindowsUiStringKey.ReferralCopyFailed, "Could not copy the referral link.", "Impossible de copier le lien de parrainage.");
            Add(WindowsUiStringKey.DailyAllowance, "Daily allowance", "Quota quotidien");
            Add(WindowsUiStringKey.WeeklyAllowance, "Weekly allowance", "Quota hebdomadaire");
            Add(WindowsUiStringKey.MonthlyAllowance, "Monthly allowance", "Quota mensuel");
            // A middle dot separates the amount from the reset time. Both slots are bare, so
            // wording such as "tomorrow" comes from the supplied value.
            Add(WindowsUiStringKey.AllowanceResets, "{0} · resets {1}", "{0} · réinitialisation {1}");
            // {0} and {1} sit next to each other with no separator, so any space between them has
            // to come from the supplied values.
            Add(WindowsUiStringKey.AllowanceUnlimited, "{0}{1} / unlimited", "{0}{1} / illimité");
            // {1} and {2} are adjacent. For example, 12, 60 and "min" give "12 / 60min", because
            // UsageMinutesSuffix below has no leading space.
            Add(WindowsUiStringKey.AllowanceLimited, "{0} / {1}{2}", "{0} / {1}{2}");
            // "min" is the same in both languages and has no leading space, which matters when it
            // fills an adjacent placeholder such as those in AllowanceLimited.
            Add(WindowsUiStringKey.UsageMinutesSuffix, "min", "min");
            // The loading, unavailable, refreshing and up-to-date usage texts are ordered as a
            // refresh goes. Only the unavailable text tells the user what to do.
            Add(WindowsUiStringKey.LoadingUsage, "Loading current usage...", "Chargement de l'usage...");
            Add(WindowsUiStringKey.UsageUnavailable, "Usage unavailable. Refresh to retry.", "Usage indisponible. Actualisez pour réessayer.");
            Add(WindowsUiStringKey.RefreshingUsage, "Refreshing account usage...", "Actualisation de l'usage du compte...");
            Add(WindowsUiStringKey.UsageUpToDate, "Usage is up to date.", "L'usage est à jour.");
            // The checkout and subscription entries each come as an in-progress text ending in
            // "..." and an opened-in-browser text.
            Add(WindowsUiStringKey.CreatingCheckout, "Creating secure checkout...", "Création du paiement sécurisé...");
            Add(WindowsUiStringKey.CheckoutOpened, "Checkout opened in your browser.", "Le paiement s'est ouvert dans votre navigateur.");
            Add(WindowsUiStringKey.OpeningSubscription, "Opening subscription management...", "Ouverture de la gestion d'abonnement...");
            Add(WindowsUiStringKey.SubscriptionOpened, "Subscription management opened in your browser.", "La gestion d'abonnement s'est ouverte dans votre navigateur.");
            // The delete-account progress, confirmation, body and failure texts.
            // AccountDeletedTitle further down repeats the confirmation without the period.
            Add(WindowsUiStringKey.DeletingAccount, "Permanently deleting account...", "Suppression définitive du compte...");
            Add(WindowsUiStringKey.AccountDeleted, "Account deleted.", "Compte supprimé.");
            Add(WindowsUiStringKey.AccountDeletedBody, "Your Rensalor account and its cloud data were permanently deleted.", "Votre compte Rensalor et ses données cloud ont été définitivement supprimés.");
            Add(WindowsUiStringKey.CouldNotDeleteAccount, "Could not delete account", "Impossible de supprimer le compte");
            // {0} is a number of seconds. For example, 30 gives "Try again in 30 seconds."
            // RateLimitedSoon is the text with no number.
            Add(WindowsUiStringKey.RateLimitedSeconds, "Rensalor is temporarily rate limited. Try again in {0} seconds.", "Rensalor est temporairement limité. Réessayez dans {0} secondes.");
            Add(WindowsUiStringKey.RateLimitedSoon, "Rensalor is temporarily rate limited. Please try again shortly.", "Rensalor est temporairement limité. Réessayez dans un instant.");
            Add(WindowsUiStringKey.DictationWindowNotReady, "The Rensalor window is not ready yet.", "La fenêtre Rensalor n'est pas encore prête.");
            // The French "Enregistrement..." for Saving is identical to RecordingEllipsis, so in
            // French a save in progress and a recording in progress look the same.
            Add(WindowsUiStringKey.Syncing, "Syncing...", "Synchronisation...");
            Add(WindowsUiStringKey.Saving, "Saving...", "Enregistrement...");
            Add(WindowsUiStringKey.Saved, "Saved.", "Enregistré.");
            Add(WindowsUiStringKey.Deleted, "Deleted.", "Supprimé.");
            // The sign-in requirements for sync, custom actions and app tones come as edit and
            // save pairs, each its own key.
            Add(WindowsUiStringKey.SignInToSync, "Sign in to sync.", "Connectez-vous pour synchroniser.");
            Add(WindowsUiStringKey.SignInToEditCustomActions, "Sign in to edit custom actions.", "Connectez-vous pour modifier les actions personnalisées.");
            Add(WindowsUiStringKey.SignInToSaveCustomActions, "Sign in to save custom actions.", "Connectez-vous pour enregistrer les actions personnalisées.");
            Add(WindowsUiStringKey.SignInToEditAppTones, "Sign in to edit app tones.", "Connectez-vous pour modifier les tons d'application.");
            Add(WindowsUiStringKey.SignInToSaveAppTones, "Sign in to save app tones.", "Connectez-vous pour enregistrer les tons d'application.");
            Add(WindowsUiStringKey.NameAndPromptRequired, "Name and prompt are required.", "Le nom et le prompt sont requis.");
            Add(WindowsUiStringKey.SelectActionFirst, "Select an action first.", "Sélectionnez d'abord une action.");
            // The maximum counts for actions and app tones and the instruction length limit are
            // placeholders, not fixed numbers, unlike the "four" in TriggersHint.
            Add(WindowsUiStringKey.MaximumActions, "Maximum {0} actions.", "Maximum {0} actions.");
            Add(WindowsUiStringKey.ExecutableAndInstructionRequired, "Executable and instruction are required.", "L'exécutable et l'instruction sont requis.");
            Add(WindowsUiStringKey.InstructionTooLong, "Instruction must be {0} characters or fewer.", "L'instruction doit contenir {0} caractères ou moins.");
            Add(WindowsUiStringKey.MaximumAppTones, "Maximum {0} app tone overrides.", "Maximum {0} tons d'application.");
            // The built-in and custom profile errors are split: reset needs a built-in profile,
            // delete needs a custom one, and BuiltInCannotDelete points the user to reset.
            Add(WindowsUiStringKey.SelectBuiltInToReset, "Select a built-in profile to reset.", "Sélectionnez un profil intégré à réinitialiser.");
            Add(WindowsUiStringKey.ResetToDefault, "Reset to default.", "Réinitialiser les valeurs par défaut.");
            Add(WindowsUiStringKey.SelectCustomProfileFirst, "Select a custom profile first.", "Sélectionnez d'abord un profil personnalisé.");
            Add(WindowsUiStringKey.BuiltInCannotDelete, "Built-in profiles cannot be deleted. Reset to restore the default.", "Les profils intégrés ne peuvent pas être supprimés. Réinitialisez pour restaurer la valeur par défaut.");
            Add(WindowsUiStringKey.AppToneEnterExecutable, "Enter an executable filename to add a custom profile.", "Entrez un nom d'exécutable pour ajouter un profil personnalisé.");
            Add(WindowsUiStringKey.AppToneBuiltIn, "Built-in {0} profile.", "Profil intégré {0}.");
            Add(WindowsUiStringKey.AppToneBuiltInEdited, "Built-in {0} profile. Edited from default.", "Profil intégré {0}. Modifié par rapport à la valeur par défaut.");
            // The template appends ".exe" after {0}. So "notepad" gives "Custom executable profile
            // for notepad.exe.", while a value that already ends in .exe would print the extension
            // twice.
            Add(WindowsUiStringKey.AppToneCustomProfile, "Custom executable profile for {0}.exe.", "Profil d'exécutable personnalisé pour {0}.exe.");
            Add(WindowsUiStringKey.AppTonesLockedWhileRecording, "App tones cannot be changed while recording.", "Les tons d'application ne peuvent pas être modifiés pendant l'enregistrement.");
            Add(WindowsUiStringKey.CorrectionSaved, "Correction saved.", "Correction enregistrée.");
            Add(WindowsUiStringKey.CorrectionDeleted, "Correction deleted.", "Correction supprimée.");
            // The diagnostic copy has a not-copied text that asks for a refresh and a separate
            // failure text. The refresh messages follow.
            Add(WindowsUiStringKey.DiagnosticNotCopied, "Diagnostic report was not copied. Refresh and try again.", "Le rapport de diagnostic n'a pas été copié. Actualisez et réessayez.");
            Add(WindowsUiStringKey.DiagnosticCopied, "Diagnostic report copied.", "Rapport de diagnostic copié.");
            Add(WindowsUiStringKey.DiagnosticCopyFailed, "Could not copy the diagnostic report.", "Impossible de copier le rapport de diagnostic.");
            Add(WindowsUiStringKey.RefreshingDiagnostics, "Refreshing diagnostics...", "Actualisation des diagnostics...");
            Add(WindowsUiStringKey.DiagnosticsUpToDate, "Diagnostics are up to date.", "Les diagnostics sont à jour.");
            Add(WindowsUiStringKey.DiagnosticsUnavailable, "Diagnostics are temporarily unavailable.", "Les diagnostics sont temporairement indisponibles.");
            // Each recovery deletion and history clear has a title and body pair, and the bodies
            // say the scope is this account.
            Add(WindowsUiStringKey.DeleteRecoveryRecordingsTitle, "Delete recovery recordings", "Supprimer les enregistrements de récupération");
            Add(WindowsUiStringKey.DeleteRecoveryRecordingsBody, "Delete all pending and failed encrypted recordings for this account?", "Supprimer tous les enregistrements chiffrés en attente et en échec de ce compte ?");
            Add(WindowsUiStringKey.RecoveredCopied, "Recovered transcript copied to the clipboard.", "Transcription récupérée copiée dans le presse-papiers.");
            // Shown when the clipboard is busy. It asks for another copy attempt rather than
            // reporting a lasting failure.
            Add(WindowsUiStringKey.ClipboardBusy, "The clipboard is busy. Try copying again.", "Le presse-papiers est occupé. Réessayez de copier.");
            Add(WindowsUiStringKey.ClearRecoveredHistoryTitle, "Clear recovered history", "Effacer l'historique récupéré");
            Add(WindowsUiStringKey.ClearRecoveredHistoryBody, "Clear recovered transcript history for this account?", "Effacer l'historique des transcriptions récupérées de ce compte ?");
            Add(WindowsUiStringKey.RecoveryUnavailable, "Recovery data is temporarily unavailable.", "Les données de récupération sont temporairement indisponibles.");
            // The trigger editing messages include "Apply to activate" texts for add, update and
            // remove, so edits are described as staged until Apply.
            Add(WindowsUiStringKey.AtMostTriggers, "At most {0} triggers.", "Au plus {0} déclencheurs.");
            Add(WindowsUiStringKey.NoUnusedTrigger, "No unused trigger is available.", "Aucun déclencheur inutilisé n'est disponible.");
            Add(WindowsUiStringKey.AddedApplyToActivate, "Added. Apply to activate.", "Ajouté. Appliquez pour activer.");
            Add(WindowsUiStringKey.SelectTriggerFirst, "Select a trigger first.", "Sélectionnez d'abord un déclencheur.");
            Add(WindowsUiStringKey.UpdatedApplyToActivate, "Updated. Apply to activate.", "Mis à jour. Appliquez pour activer.");
            Add(WindowsUiStringKey.AtLeastOneTrigger, "At least one trigger is required.", "Au moins un déclencheur est requis.");
            // English wraps {0} in straight single quotes and the French uses guillemets. For
            // example, a trigger named T gives "Duplicate trigger 'T'."
            Add(WindowsUiStringKey.DuplicateTrigger, "Duplicate trigger '{0}'.", "Déclencheur en double : « {0} ».");
            Add(WindowsUiStringKey.InvalidTriggerConfiguration, "This trigger configuration isn't supported.", "Cette configuration de déclencheur n'est pas prise en charge.");
            Add(WindowsUiStringKey.RemovedApplyToActivate, "Removed. Apply to activate.", "Retiré. Appliquez pour activer.");
            // The hotkey status templates start here. Several end with a bare trailing placeholder
            // for extra detail text.
            Add(WindowsUiStringKey.ActiveHotkey, "Active: {0}", "Actif : {0}");
            Add(WindowsUiStringKey.TriggerBusyChooseAnother, "Trigger busy. Choose another shortcut. {0}", "Déclencheur occupé. Choisissez un autre raccourci. {0}");
            Add(WindowsUiStringKey.TriggersUnavailable, "Triggers unavailable. {0}", "Déclencheurs indisponibles. {0}");
            Add(WindowsUiStringKey.UnavailableHotkey, "Unavailable: {0}. {1}", "Indisponible : {0}. {1}");
            // Three placeholders: the requested hotkey, the one still active and a reason. For
            // example, "Could not apply Ctrl+Shift+D. Active: Ctrl+Alt+R. reason".
            Add(WindowsUiStringKey.CouldNotApplyHotkey, "Could not apply {0}. Active: {1}. {2}", "Impossible d'appliquer {0}. Actif : {1}. {2}");
            Add(WindowsUiStringKey.ActiveButSettingsUnsaved, "Active: {0}, but settings could not be saved. {1}", "Actif : {0}, mais les réglages n'ont pas pu être enregistrés. {1}");
            // ChooseStandaloneModifier lists the four modifiers Ctrl, Alt, Shift and Win.
            // TypingKeysNeedModifier says Shift alone is not enough for typing keys.
            Add(WindowsUiStringKey.ChooseStandaloneModifier, "Choose Ctrl, Alt, Shift, or Win.", "Choisissez Ctrl, Alt, Shift ou Win.");
            Add(WindowsUiStringKey.ChooseSupportedKey, "Choose a supported key.", "Choisissez une touche prise en charge.");
            Add(WindowsUiStringKey.TypingKeysNeedModifier, "Typing keys need Ctrl, Alt, or Win. Shift alone is not enough.", "Les touches de frappe nécessitent Ctrl, Alt ou Win. Shift seul ne suffit pas.");
            // Names the Start recording button. The French "Commencer l'enregistrement" matches
            // the StartRecording French label.
            Add(WindowsUiStringKey.DictationTestHint, "Click Start recording, or press {0} while Rensalor is active. Press again to stop.", "Cliquez sur Commencer l'enregistrement, ou appuyez sur {0} pendant que Rensalor est actif. Appuyez à nouveau pour arrêter.");
            // Each CouldNotSave text names its setting by its label text, so renaming a setting
            // label means editing the matching message.
            Add(WindowsUiStringKey.CouldNotSaveVoiceDetection, "Could not save voice detection.", "Impossible d'enregistrer la détection vocale.");
            Add(WindowsUiStringKey.CouldNotSaveVoiceOutput, "Could not save voice output.", "Impossible d'enregistrer la sortie vocale.");
            Add(WindowsUiStringKey.CouldNotSaveClipboard, "Could not save Store in clipboard.", "Impossible d'enregistrer Conserver dans le presse-papiers.");
            Add(WindowsUiStringKey.CouldNotSaveParallel, "Could not save Show results while speaking.", "Impossible d'enregistrer Afficher les résultats pendant la dictée.");
            Add(WindowsUiStringKey.CouldNotSaveLiveTyping, "Could not save Live typing.", "Impossible d'enregistrer la saisie en direct.");
            Add(WindowsUiStringKey.CouldNotSaveExplainSpellCheck, "Could not save Explain Spell Check.", "Impossible d'enregistrer Expliquer les corrections.");
            Add(WindowsUiStringKey.CouldNotSaveAutoLearn, "Could not save Auto-learn from edits.", "Impossible d'enregistrer l'apprentissage auto des corrections.");
            Add(WindowsUiStringKey.CouldNotSaveTts, "Could not save automatic dictation reading.", "Impossible d'enregistrer la lecture automatique de la dictée.");
            Add(WindowsUiStringKey.CouldNotSaveVoiceAnalysis, "Could not save Voice Analysis.", "Impossible d'enregistrer l'analyse vocale.");
            Add(WindowsUiStringKey.CouldNotSaveAiProvider, "Could not save AI provider.", "Impossible d'enregistrer le fournisseur d'IA.");
            // Joins two texts with a single space and is identical in both languages. For example,
            // CouldNotSaveTts followed by a detail text gives "Could not save automatic dictation
            // reading. detail".
            Add(WindowsUiStringKey.SettingsSaveError, "{0} {1}", "{0} {1}");
            // The enable and disable failures both say the Windows startup setting was left
            // unchanged. The update and read failures do not.
            Add(WindowsUiStringKey.LaunchAtLoginEnableFailed, "Rensalor could not enable launch at login. The Windows startup setting was left unchanged.", "Rensalor n'a pas pu activer le lancement à la connexion. Le réglage de démarrage Windows est inchangé.");
            Add(WindowsUiStringKey.LaunchAtLoginDisableFailed, "Rensalor could not disable launch at login. The Windows startup setting was left unchanged.", "Rensalor n'a pas pu désactiver le lancement à la connexion. Le réglage de démarrage Windows est inchangé.");
            Add(WindowsUiStringKey.LaunchAtLoginUpdateFailed, "Could not update launch at login.", "Impossible de mettre à jour le lancement à la connexion.");
            Add(WindowsUiStringKey.LaunchAtLoginReadFailed, "Could not read launch at login.", "Impossible de lire le lancement à la connexion.");
            // Points to the current user's Run registry key, the per-user Windows startup list.
            Add(WindowsUiStringKey.LaunchAtLoginRegistryHint, "Check that Rensalor can use the current-user Run registry key.", "Vérifiez que Rensalor peut utiliser la clé de registre Run de l'utilisateur actuel.");
            Add(WindowsUiStringKey.SignInWithGoogleFirst, "Sign in with Google first.", "Connectez-vous d'abord avec Google.");
            Add(WindowsUiStringKey.SignInRequired, "Sign in required.", "Connexion requise.");
            Add(WindowsUiStringKey.CustomActionNotFound, "Custom action not found.", "Action personnalisée introuvable.");
            // {0} is the action name. For example, "Rewrite" gives "Reading selection for
            // Rewrite...".
            Add(WindowsUiStringKey.ReadingSelection, "Reading selection for {0}...", "Lecture de la sélection pour {0}...");
            Add(WindowsUiStringKey.NoSelectedText, "No selected text.", "Aucun texte sélectionné.");
            Add(WindowsUiStringKey.GeneratingSpeech, "Generating speech...", "Génération de la voix...");
            // The English and French texts are identical. {0} takes an already translated action
            // name, so "Summarize" gives "Summarize...".
            Add(WindowsUiStringKey.ActionInProgress, "{0}...", "{0}...");
            Add(WindowsUiStringKey.Speaking, "Speaking...", "Lecture...");
            Add(WindowsUiStringKey.Spoken, "Spoken.", "Lu.");
            // The action result texts put {0} in escaped straight quotes in English and guillemets
            // in French. The two-placeholder variants add a reason as {1}.
            Add(WindowsUiStringKey.ActionReturnedNoText, "The \"{0}\" action returned no text.", "L'action « {0} » n'a renvoyé aucun texte.");
            Add(WindowsUiStringKey.ActionReady, "The result of the \"{0}\" action is ready.", "Résultat de l'action « {0} » prêt.");
            Add(WindowsUiStringKey.ActionCanceled, "The \"{0}\" action was canceled.", "L'action « {0} » a été annulée.");
            Add(WindowsUiStringKey.ActionCopied, "The \"{0}\" action result was copied.", "Le résultat de l'action « {0} » a été copié.");
            Add(WindowsUiStringKey.InsertingActionResult, "Inserting the \"{0}\" action result...", "Insertion du résultat de l'action « {0} »...");
            // Says the full result was copied and asks the user to review the target. The
            // dictation counterpart is InsertionIncompleteCopied.
            Add(WindowsUiStringKey.ActionInsertionIncomplete, "Insertion of the \"{0}\" action result may be incomplete. The complete result was copied to the clipboard; review the target before pasting.", "L'insertion du résultat de l'action « {0} » peut être incomplète. Le résultat complet a été copié dans le presse-papiers ; vérifiez la cible avant de coller.");
            Add(WindowsUiStringKey.ActionInsertFailedCopied, "Could not safely insert the \"{0}\" action result; copied to the clipboard instead.", "Impossible d'insérer le résultat de l'action « {0} » en toute sécurité ; copié dans le presse-papiers.");
            Add(WindowsUiStringKey.ActionInserted, "The \"{0}\" action result was inserted.", "Le résultat de l'action « {0} » a été inséré.");
            Add(WindowsUiStringKey.ActionCanceledWithError, "The \"{0}\" action was canceled. {1}", "L'action « {0} » a été annulée. {1}");
            Add(WindowsUiStringKey.ActionFailed, "The \"{0}\" action failed. {1}", "L'action « {0} » a échoué. {1}");
            Add(WindowsUiStringKey.TextActionCanceledTargetGone, "Text action canceled because the target window was unavailable.", "Action texte annulée car la fenêtre cible était indisponible.");
            Add(WindowsUiStringKey.RensalorActionFailed, "Rensalor action failed", "L'action Rensalor a échoué");
            // Same English wording as Listening's sibling states but a separate key from
            // StatusRecording and Recording, which lack the dots.
            Add(WindowsUiStringKey.RecordingEllipsis, "Recording...", "Enregistrement...");
            Add(WindowsUiStringKey.Finishing, "Finishing...", "Finalisation...");
            // The plural takes the count as {0}, while TranscribingOneChunk hard-codes 1. The
            // choice between the two is made outside this table.
            Add(WindowsUiStringKey.TranscribingChunks, "Transcribing {0} chunks...", "Transcription de {0} segments...");
            Add(WindowsUiStringKey.TranscribingOneChunk, "Transcribing 1 chunk...", "Transcription de 1 segment...");
            Add(WindowsUiStringKey.TranscriptionUnavailableSaved, "Transcription is temporarily unavailable. The encrypted recording was saved for automatic retry.", "La transcription est temporairement indisponible. L'enregistrement chiffré a été conservé pour un nouvel essai automatique.");
            // Identical texts to SomeAudioPartialSave further down under a different key.
            Add(WindowsUiStringKey.PartialSaveMessage, "Some audio was saved for automatic retry, but some could not be saved.", "Une partie de l'audio a été conservée pour un nouvel essai automatique, mais une autre n'a pas pu l'être.");
            Add(WindowsUiStringKey.TranscriptionReturnedNoText, "Transcription returned no text.", "La transcription n'a renvoyé aucun texte.");
            Add(WindowsUiStringKey.FinishingDictationTest, "Finishing dictation test...", "Finalisation du test de dictée...");
            // The in-progress messages here ("Inserting...") each have a finished counterpart
            // below ("Inserted"): CleanFailedInsertedFast, TranslationFailedInsertedCleaned,
            // TranslatedAndInserted, CleanedAndInserted and FastTranscriptInserted.
            Add(WindowsUiStringKey.CleanFailedInsertingFast, "Clean failed. Inserting fast transcript...", "Le mode Clean a échoué. Insertion de la transcription rapide...");
            Add(WindowsUiStringKey.TranslationFailedInsertingCleaned, "Translation failed. Inserting cleaned transcript...", "La traduction a échoué. Insertion de la transcription nettoyée...");
            Add(WindowsUiStringKey.TranslatedInserting, "Translated. Inserting...", "Traduit. Insertion...");
            Add(WindowsUiStringKey.CleanedInserting, "Cleaned. Inserting...", "Nettoyé. Insertion...");
            Add(WindowsUiStringKey.FastInserting, "Fast. Inserting...", "Fast. Insertion...");
            // The longer form warns that text may already be visible. SomeTextMayBeVisible gives
            // the same warning more briefly, and TranscriptCopiedFallbackBalloon covers the case
            // where nothing was inserted.
            Add(WindowsUiStringKey.InsertionIncompleteCopied, "Insertion may be incomplete. The complete transcript was copied to the clipboard; some text may already be visible, so review the target before pasting.", "L'insertion peut être incomplète. La transcription complète a été copiée dans le presse-papiers ; une partie du texte est peut-être déjà visible, vérifiez la cible avant de coller.");
            Add(WindowsUiStringKey.SomeTextMayBeVisible, "Some transcript text may already be visible. The complete transcript was copied; review before pasting.", "Une partie du texte est peut-être déjà visible. La transcription complète a été copiée ; vérifiez avant de coller.");
            Add(WindowsUiStringKey.CouldNotCompleteInsertion, "Could not safely complete insertion. Transcript copied to clipboard.", "Impossible de terminer l'insertion en toute sécurité. Transcription copiée dans le presse-papiers.");
            Add(WindowsUiStringKey.TranscriptCopiedFallbackBalloon, "Transcript could not be inserted safely and was copied to the clipboard.", "La transcription n'a pas pu être insérée en toute sécurité et a été copiée dans le presse-papiers.");
            Add(WindowsUiStringKey.DictationTestComplete, "Dictation test complete.", "Test de dictée terminé.");
            Add(WindowsUiStringKey.CleanFailedInsertedFast, "Clean failed. Inserted fast transcript.", "Le mode Clean a échoué. Transcription rapide insérée.");
            Add(WindowsUiStringKey.TranslationFailedInsertedCleaned, "Translation failed. Inserted cleaned transcript.", "La traduction a échoué. Transcription nettoyée insérée.");
            Add(WindowsUiStringKey.TranslatedAndInserted, "Translated and inserted.", "Traduit et inséré.");
            Add(WindowsUiStringKey.CleanedAndInserted, "Cleaned and inserted.", "Nettoyé et inséré.");
            Add(WindowsUiStringKey.Inserted, "Inserted.", "Inséré.");
            Add(WindowsUiStringKey.FastTranscriptInserted, "Fast transcript inserted.", "Transcription rapide insérée.");
            Add(WindowsUiStringKey.TranscriptInserted, "Transcript inserted.", "Transcription insérée.");
            // The recovery notifications come in title and body pairs: recording saved, needs
            // attention with two possible bodies, and recovered with two possible bodies.
            Add(WindowsUiStringKey.RecordingSavedTitle, "Rensalor recording saved", "Enregistrement Rensalor conservé");
            Add(WindowsUiStringKey.RecordingSavedBody, "The encrypted recording will be retried automatically.", "L'enregistrement chiffré sera relancé automatiquement.");
            Add(WindowsUiStringKey.RecoveryNeedsAttentionTitle, "Rensalor recovery needs attention", "La récupération Rensalor requiert votre attention");
            Add(WindowsUiStringKey.RecoveryPermanentError, "A recording hit a permanent recovery error. Review it in Insights.", "Un enregistrement a rencontré une erreur de récupération permanente. Consultez-le dans Analyse.");
            // "five attempts" is fixed text in both languages ("cinq tentatives"), not a
            // placeholder.
            Add(WindowsUiStringKey.RecoveryRetryExhausted, "A recording could not be recovered after five attempts. Review it in Insights.", "Un enregistrement n'a pas pu être récupéré après cinq tentatives. Consultez-le dans Analyse.");
            Add(WindowsUiStringKey.RecordingRecoveredTitle, "Rensalor recording recovered", "Enregistrement Rensalor récupéré");
            Add(WindowsUiStringKey.RecoveredCopiedClipboard, "The recovered transcript was copied to the clipboard.", "La transcription récupérée a été copiée dans le presse-papiers.");
            Add(WindowsUiStringKey.RecoveredAvailableInInsights, "The recovered transcript is available in Insights.", "La transcription récupérée est disponible dans Analyse.");
            // {0} is seconds with the "s" fixed after it. For example, 4 gives "Clean mode
            // (4s)...".
            Add(WindowsUiStringKey.CleanModeProgress, "Clean mode ({0}s)...", "Mode Clean ({0}s)...");
            // The clean and translation fallbacks end with a bare {0} for extra detail, unlike the
            // fixed "Inserting" texts above.
            Add(WindowsUiStringKey.CleanFailedUsingFast, "Clean failed; using fast transcript. {0}", "Le mode Clean a échoué ; utilisation de la transcription rapide. {0}");
            Add(WindowsUiStringKey.TranslationFailedUsingCleaned, "Translation failed; using cleaned transcript. {0}", "La traduction a échoué ; utilisation de la transcription nettoyée. {0}");
            // The partial-audio outcomes cover a usage limit, partly saved, not saved, saved and
            // not transcribed. Each is its own key.
            Add(WindowsUiStringKey.UsageLimitSomeAudio, "Usage limit reached for some audio.", "Limite d'usage atteinte pour une partie de l'audio.");
            Add(WindowsUiStringKey.SomeAudioPartialSave, "Some audio was saved for automatic retry, but some could not be saved.", "Une partie de l'audio a été conservée pour un nouvel essai automatique, mais une autre n'a pas pu l'être.");
            Add(WindowsUiStringKey.SomeAudioCouldNotSave, "Some audio could not be saved for automatic retry.", "Une partie de l'audio n'a pas pu être conservée pour un nouvel essai automatique.");
            Add(WindowsUiStringKey.SomeAudioSavedRetry, "Some audio was saved for automatic retry.", "Une partie de l'audio a été conservée pour un nouvel essai automatique.");
            Add(WindowsUiStringKey.SomeAudioNotTranscribed, "Some audio could not be transcribed.", "Une partie de l'audio n'a pas pu être transcrite.");
            Add(WindowsUiStringKey.CouldNotReadAloud, "Could not read dictation aloud.", "Impossible de lire la dictée à voix haute.");
            // The on-hint describes current behavior, while the off-hint reads as an offer to turn
            // the option on. The status pair below explains the setting in full.
            Add(WindowsUiStringKey.AutoLearnOnHint, "When you correct a word after pasting, it's added automatically", "Lorsque vous corrigez un mot après le collage, il est ajouté automatiquement");
            Add(WindowsUiStringKey.AutoLearnOffHint, "Automatically add words you correct after pasting", "Ajouter automatiquement les mots que vous corrigez après le collage");
            Add(WindowsUiStringKey.AutoLearnOnStatus, "Auto-learn is on. Stable edits after a successful insertion can be added to this account's dictionary.", "L'apprentissage auto est activé. Les corrections stables après une insertion réussie peuvent être ajoutées au dictionnaire de ce compte.");
            Add(WindowsUiStringKey.AutoLearnOffStatus, "Auto-learn is off.", "L'apprentissage auto est désactivé.");
            // {1} is one word between the counts. The WordsSynced and WordsSaved entries below fit
            // that slot. For example, 42, "synced" and 7 give "42 words synced, 7 corrections
            // loaded.", and the French "synchronisés" agrees with "mots".
            Add(WindowsUiStringKey.DictionaryCountStatus, "{0} words {1}, {2} corrections loaded.", "{0} mots {1}, {2} corrections chargées.");
            Add(WindowsUiStringKey.WordsSynced, "synced", "synchronisés");
            Add(WindowsUiStringKey.WordsSaved, "saved", "enregistrés");
            // The plural and singular units are separate keys, so a count of 1 can read "1 second"
            // when the singular is supplied.
            Add(WindowsUiStringKey.SecondsUnit, "seconds", "secondes");
            Add(WindowsUiStringKey.SecondUnit, "second", "seconde");
            // The two Clean language texts differ by whether a target language is supplied as {0}.
            Add(WindowsUiStringKey.CleanTranslatesTo, "Clean mode translates to {0}.", "Le mode Clean traduit vers {0}.");
            Add(WindowsUiStringKey.CleanKeepsSpokenLanguage, "Clean mode keeps the spoken language.", "Le mode Clean conserve la langue parlée.");
            // Identical texts to OnboardingOpeningGoogle, and the next entry matches
            // OnboardingFinishGoogleInBrowser.
            Add(WindowsUiStringKey.OpeningGoogle, "Opening Google...", "Ouverture de Google...");
            Add(WindowsUiStringKey.FinishSignInInBrowser, "Finish sign-in in your browser.", "Terminez la connexion dans votre navigateur.");
            // {0} is the debug path, shown after a fixed prefix. The French puts a space before
            // the colon.
            Add(WindowsUiStringKey.DebugPath, "Debug: {0}", "Débogage : {0}");
            // Two bare placeholders joined by a space, the same in both languages.
            Add(WindowsUiStringKey.LearnedWordsSavedStatus, "{0} {1}", "{0} {1}");
            // For example, 3 and 10 give "3/10 actions.". The slash has no spaces around it.
            Add(WindowsUiStringKey.CustomActionCountStatus, "{0}/{1} actions.", "{0}/{1} actions.");
            Add(WindowsUiStringKey.FinishedDictationAppeared, "Your finished dictation appeared here.", "Votre dictée terminée est apparue ici.");
            // The two balloon texts are the action counterparts of SomeTextMayBeVisible and
            // TranscriptCopiedFallbackBalloon, with the action name in quotes.
            Add(WindowsUiStringKey.ActionPartlyVisibleBalloon, "The \"{0}\" action result may already be partly visible. The complete result was copied; review before pasting.", "Le résultat de l'action « {0} » est peut-être déjà partiellement visible. Le résultat complet a été copié ; vérifiez avant de coller.");
            Add(WindowsUiStringKey.ActionCouldNotInsertBalloon, "The \"{0}\" action result could not be inserted safely and was copied to the clipboard.", "Le résultat de l'action « {0} » n'a pas pu être inséré en toute sécurité et a été copié dans le presse-papiers.");
            // Three counts. For example, 5, 2 and 1 give "5 built-in profiles, 2 custom, 1 saved
            // built-in overrides.". The text has no singular forms.
            Add(WindowsUiStringKey.AppToneSummary, "{0} built-in profiles, {1} custom, {2} saved built-in overrides.", "{0} profils intégrés, {1} personnalisés, {2} profils intégrés modifiés enregistrés.");
            Add(WindowsUiStringKey.BillingPortalNoLink, "The billing portal returned no management link.", "Le portail de facturation n'a renvoyé aucun lien de gestion.");
            Add(WindowsUiStringKey.CorrectionsLoadedCount, "{0} corrections loaded.", "{0} corrections chargées.");
            // Repeats the F12 rule also stated in TriggersHint.
            Add(WindowsUiStringKey.DebuggerReservedKey, "F12 cannot be used as a Windows hotkey. It is reserved for the debugger.", "F12 ne peut pas être utilisé comme raccourci Windows. Il est réservé au débogueur.");
            // Lists nine exact combinations: Ctrl with C, V, X, Z, A, Q, W, Tab and Space. "Exact"
            // means other modifier sets on these keys are not covered by this text.
            Add(WindowsUiStringKey.ReservedShortcut, "This shortcut is reserved. Exact Ctrl+C, Ctrl+V, Ctrl+X, Ctrl+Z, Ctrl+A, Ctrl+Q, Ctrl+W, Ctrl+Tab, and Ctrl+Space cannot be used.", "Ce raccourci est réservé. Les combinaisons exactes Ctrl+C, Ctrl+V, Ctrl+X, Ctrl+Z, Ctrl+A, Ctrl+Q, Ctrl+W, Ctrl+Tab et Ctrl+Space ne peuvent pas être utilisées.");
            Add(WindowsUiStringKey.AccountDeletedTitle, "Account deleted", "Compte supprimé");
            // The em dash separates the status from its consequence. "Back online." is the
            // matching recovery toast.
            Add(WindowsUiStringKey.ToastNoInternet, "No internet — recordings won't be transcribed.", "Pas de connexion — les enregistrements ne seront pas transcrits.");
            Add(WindowsUiStringKey.ToastBackOnline, "Back online.", "De nouveau en ligne.");
            // The latency breakdown labels start here. TimingNoData stands in until a recording
            // session has produced timing data.
            Add(WindowsUiStringKey.LatencyBreakdown, "Latency breakdown", "Répartition de la latence");
            Add(WindowsUiStringKey.TimingNoData, "Timing data will appear after a recording session...", "Les données de timing apparaîtront après une session d'enregistrement...");
            Add(WindowsUiStringKey.TimingSpeaking, "Speaking", "Parole");
            Add(WindowsUiStringKey.TimingTotalWords, "Total words", "Mots totaux");
            Add(WindowsUiStringKey.TimingChunks, "Chunks", "Segments");
            Add(WindowsUiStringKey.TimingChunk, "Chunk", "Segment");
            Add(WindowsUiStringKey.TimingAverageTranscription, "Average transcription", "Transcription moyenne");
            Add(WindowsUiStringKey.TimingCleanup, "Cleanup", "Nettoyage");
            Add(WindowsUiStringKey.TimingTranslation, "Translation", "Traduction");
            Add(WindowsUiStringKey.TimingTtsSynthesis, "TTS synthesis", "Synthèse TTS");
            Add(WindowsUiStringKey.TimingTtsPlayback, "TTS playback", "Lecture TTS");
            Add(WindowsUiStringKey.TimingInsertion, "Insertion", "Insertion");
            Add(WindowsUiStringKey.TimingTotalWait, "Total wait", "Attente totale");
            Add(WindowsUiStringKey.TimingPipelineTimeline, "Pipeline timeline", "Chronologie du pipeline");
            Add(WindowsUiStringKey.TimingChunkDetails, "Chunk details", "Détails des segments");
            // The parallel and final cleanup and translation labels pair with the pass columns
            // further down: emitted, start, end, duration, outcome, version, attempt and
            // triggering chunk.
            Add(WindowsUiStringKey.TimingParallelPasses, "Parallel passes", "Passes parallèles");
            Add(WindowsUiStringKey.TimingPostProcess, "Post-process", "Post-traitement");
            Add(WindowsUiStringKey.TimingParallelCleanup, "Parallel cleanup", "Nettoyage parallèle");
            Add(WindowsUiStringKey.TimingParallelTranslation, "Parallel translation", "Traduction parallèle");
            Add(WindowsUiStringKey.TimingFinalCleanup, "Final cleanup", "Nettoyage final");
            Add(WindowsUiStringKey.TimingFinalTranslation, "Final translation", "Traduction finale");
            Add(WindowsUiStringKey.TimingEmitted, "Emitted", "Émis");
            Add(WindowsUiStringKey.TimingStart, "Start", "Début");
            Add(WindowsUiStringKey.TimingEnd, "End", "Fin");
            Add(WindowsUiStringKey.TimingDuration, "Duration", "Durée");
            Add(WindowsUiStringKey.TimingOutcome, "Outcome", "Résultat");
            Add(WindowsUiStringKey.TimingVersion, "Version", "Version");
            Add(WindowsUiStringKey.TimingAttempt, "Attempt", "Tentative");
            Add(WindowsUiStringKey.TimingTriggeringChunk, "Triggering chunk", "Segment déclencheur");
            // The pass status labels are succeeded, cancelled and running. TimingOutcomeTimedOut
            // and TimingOutcomeSuperseded add two more outcome words.
            Add(WindowsUiStringKey.TimingStatusSucceeded, "Succeeded", "Réussi");
            Add(WindowsUiStringKey.TimingStatusCancelled, "Cancelled", "Annulé");
            Add(WindowsUiStringKey.TimingStatusRunning, "Running", "En cours");
            Add(WindowsUiStringKey.TimingOutcomeTimedOut, "Timed out", "Expiré");
            Add(WindowsUiStringKey.TimingOutcomeSuperseded, "Superseded", "Remplacé");
            // "--" is the text for a value with no data and is the same in both languages.
            Add(WindowsUiStringKey.TimingUnavailable, "--", "--");
            // The duration templates put the unit right after the number with no space. For
            // example, 850 gives "850ms" and 1.2 gives "1.2s".
            Add(WindowsUiStringKey.TimingDurationMilliseconds, "{0}ms", "{0}ms");
            Add(WindowsUiStringKey.TimingDurationSeconds, "{0}s", "{0}s");
            // Prefixes a plus sign. Given an already formatted duration such as "1.2s" it yields
            // "+1.2s".
            Add(WindowsUiStringKey.TimingOffset, "+{0}", "+{0}");
            // For example, 3 gives "C3" and the pass template with 2 and 1 gives "v2.1". Both are
            // identical in the two languages.
            Add(WindowsUiStringKey.TimingChunkIndex, "C{0}", "C{0}");
            Add(WindowsUiStringKey.TimingPassVersionAttempt, "v{0}.{1}", "v{0}.{1}");
            Add(WindowsUiStringKey.TimingTimelineTotal, "Total: {0}", "Total : {0}");
            // The accessible value templates give screen readers a label, a value and optionally
            // an outcome in parentheses. As in StatusWithDetail, the French puts a space before
            // the colon.
            Add(WindowsUiStringKey.TimingAccessibleValue, "{0}: {1}", "{0} : {1}");
            Add(WindowsUiStringKey.TimingAccessibleOutcome, "{0}: {1} ({2})", "{0} : {1} ({2})");
            Add(WindowsUiStringKey.TimingStatusWithMode, "{0} · {1}", "{0} · {1}");
            Add(WindowsUiStringKey.UpdateChannelStable, "Stable", "Stable");
            Add(WindowsUiStringKey.UpdateChannelBeta, "Beta", "Bêta");
            // Describes Stable as the default channel. The channel names themselves are the two
            // entries above.
            Add(WindowsUiStringKey.UpdateChannelHint, "Stable is the default. Beta includes early Windows builds.", "Stable est le canal par défaut. Bêta inclut les versions Windows anticipées.");
            Add(WindowsUiStringKey.LocalTranscription, "Local Transcription", "Transcription locale");
            // The requirement of 64-bit Windows, x64 or ARM64, is fixed text.
            Add(WindowsUiStringKey.LocalTranscriptionUnsupported, "Local transcription requires 64-bit Windows (x64 or ARM64)", "La transcription locale nécessite Windows 64 bits (x64 ou ARM64)");
            Add(WindowsUiStringKey.LocalTranscriptionIdle, "Local model will download on first use", "Le modèle local sera téléchargé à la première utilisation");
            Add(WindowsUiStringKey.LocalTranscriptionPreparing, "Preparing local model...", "Préparation du modèle local...");
            // English puts no space before "%", and French puts one, following French typography.
            // For example, 45 gives "45%" and "45 %".
            Add(WindowsUiStringKey.LocalTranscriptionProgress, "Preparing local model... {0}%", "Préparation du modèle local... {0} %");
            Add(WindowsUiStringKey.LocalTranscriptionReady, "Local model ready", "Modèle local prêt");
            // {0} is the reason text, after a colon that has a space before it in French.
            Add(WindowsUiStringKey.LocalTranscriptionFailed, "Local model unavailable: {0}", "Modèle local indisponible : {0}");
            Add(WindowsUiStringKey.LocalTranscriptionHint, "Transcribe on this PC first. Cloud is used if the local model fails.", "Transcrire d'abord sur ce PC. Le cloud est utilisé si le modèle local échoue.");
            // Same texts as UpdateChannelBeta under a separate key, so the badge and the channel
            // name can change independently.
            Add(WindowsUiStringKey.BetaBadge, "Beta", "Bêta");
            Add(WindowsUiStringKey.CouldNotSaveUpdateChannel, "Could not save update channel.", "Impossible d'enregistrer le canal de mise à jour.");
            Add(WindowsUiStringKey.CouldNotSaveLocalTranscription, "Could not save Local Transcription.", "Impossible d'enregistrer la transcription locale.");
            Add(WindowsUiStringKey.AudioPrivacy, "Audio Privacy", "Confidentialité audio");
            // The hint says structured PII is anonymized and some sensitive text may not be
            // detected. The on and off status texts that follow are shorter summaries.
            Add(WindowsUiStringKey.AudioPrivacyHint, "Audio stays on this PC. Structured PII is anonymized before cloud cleanup and actions. Some sensitive text may not be detected.", "L'audio reste sur ce PC. Les données personnelles structurées sont anonymisées avant le nettoyage cloud et les actions. Certains textes sensibles peuvent ne pas être détectés.");
            Add(WindowsUiStringKey.AudioPrivacyOnStatus, "On — audio stays on this PC", "Activée — l'audio reste sur ce PC");
            Add(WindowsUiStringKey.AudioPrivacyOffStatus, "Off — cloud transcription remains available", "Désactivée — la transcription cloud reste disponible");
            Add(WindowsUiStringKey.CouldNotSaveAudioPrivacy, "Could not save Audio Privacy.", "Impossible d'enregistrer la confidentialité audio.");
            // Explains why speech output is refused while Audio Privacy is on. It is the last
            // entry registered by this method.
            Add(WindowsUiStringKey.AudioPrivacySpeechUnavailable, "Speech is unavailable while Audio Privacy is on.", "La lecture vocale est indisponible lorsque la confidentialité audio est activée.");
        }
    }
}
