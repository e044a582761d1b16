/*
 * Exposes tenant-scoped create, read, update and delete operations for Api, Formulario, Workflow
 * and WorkflowPaso records as an application service. Each entity follows the same pattern: a
 * paged list filtered to the caller's tenant, a fetch by Id, a create-or-update that inserts when
 * the input has no Id and otherwise loads and overwrites the stored row, and a delete by Id.
 * Workflows own their steps. Fetching a workflow attaches its steps, and deleting one removes its
 * steps first through the step delete method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Abp.Linq.Extensions;
using Peltafen.Compliance.GddModule.Entities;
using Abp.Domain.Repositories;
using Abp.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;


namespace Peltafen.Compliance.GddModule
{
    /// <summary>
    /// A caller needs either permission, since ABP by default does not require all listed
    /// permissions at once.
    /// </summary>
    [AbpAuthorize("Gdd", "Gdd.Administration")]
    public class GddAppService : GddAppServiceBase, IGddAppService
    {
        /// <summary>
        /// Repositories arrive through the constructor. Each serves its own entity, but the
        /// workflow methods also query the step repository.
        /// </summary>
        IRepository<Api> _apiRepository;
        IRepository<Formulario> _formularioRepository;
        IRepository<Workflow> _workflowRepository;
        IRepository<WorkflowPaso> _workflowPasoRepository;

        public GddAppService(IRepository<Api> apiRepository, IRepository<Formulario> formularioRepository, IRepository<Workflow> workflowRepository, IRepository<WorkflowPaso> workflowPasoRepository)
        {
            _apiRepository = apiRepository;
            _formularioRepository = formularioRepository;
            _workflowRepository = workflowRepository;
            _workflowPasoRepository = workflowPasoRepository;
        }

        #region Apis
        /// <summary>
        /// Marked POST so the paging input is sent in the request body rather than as query
        /// parameters.
        /// </summary>
        [HttpPost]
        public async Task<PagedResultDto<ApiDto>> GetApis(ApiListInput input)
        {
            // Host users have no tenant, so their queries fall back to tenant 0 and see only rows
            // stored with that value.
            int tenantId = 0;
            if (AbpSession.TenantId.HasValue)
                tenantId = AbpSession.TenantId.Value;
            var query = _apiRepository.GetAll().Where(a => a.TenantId == tenantId);

            // The total is counted on the filtered query before paging, so the client can size its
            // pager. With 45 matching rows and a page size of 10, it gets 45 plus ten items.
            var count = await query.CountAsync();

            // Sorting newest first before PageBy keeps page order fixed. PageBy applies the
            // input's skip and take, so SkipCount 20 with MaxResultCount 10 yields the 21st to
            // 30th newest rows.
            var apis = await query
                .OrderByDescending(x => x.CreationTime)
                .PageBy(input)
                .ToListAsync();

            return new PagedResultDto<ApiDto>(
                count,
                apis.MapToDtos(ObjectMapper)
            );
        }

        public async Task<ApiDto> GetApiForEdit(EntityDto input)
        {
            // GetAsync throws when no row has this Id, so a missing record surfaces as an error
            // instead of a null DTO.
            var api = await _apiRepository.GetAsync(input.Id);
            return api.MapTo<ApiDto>();
        }

        [HttpPost]
        public async Task<ApiDto> CreateOrUpdateApi(ApiEditInput input)
        {
            int tenantId = 0;
            if (AbpSession.TenantId.HasValue)
                tenantId = AbpSession.TenantId.Value;
            // A null Id means a new record. Any value means editing the stored one with that Id.
            if (input.Id == null)
            {
                Api api = input.MapTo<Api>();
                
                // Assigned after mapping, so the session's tenant overwrites whatever the mapping
                // copied from the input.
                api.TenantId = tenantId;
                
                api = await _apiRepository.InsertAsync(api);
                // Saving at once makes the database assign the new Id before the entity is mapped
                // back, so the returned DTO carries it.
                await CurrentUnitOfWork.SaveChangesAsync();
                
                return api.MapTo<ApiDto>();
            }
            else
            {
                var api = await _apiRepository.GetAsync(input.Id.Value);
                // Copies the input's values onto the entity loaded above. The update then returns
                // that same entity for mapping to the DTO.
                input.MapTo(api);
                return (await _apiRepository.UpdateAsync(api)).MapTo<ApiDto>();
            }
        }

        public async Task DeleteApi(EntityDto input)
        {
            // Loading first makes an unknown Id fail here with an error before any delete is
            // attempted.
            var api = await _apiRepository.GetAsync(input.Id);
            await _apiRepository.DeleteAsync(api);
        }
        #endregion
        #region Formularios

        [HttpPost]
        public async Task<PagedResultDto<FormularioDto>> GetFormularios(FormulariosInput input)
        {
            // Same tenant fallback, filter, count and newest-first paging as GetApis, applied to
            // formularios.
            int tenantId = 0;
            if (AbpSession.TenantId.HasValue)
                tenantId = AbpSession.TenantId.Value;
            var query = _formularioRepository.GetAll().Where(a => a.TenantId == tenantId);

            var count = await query.CountAsync();

            var formularios = await query
                .OrderByDescending(x => x.CreationTime)
                .PageBy(input)
                .ToListAsync();

            return new PagedResultDto<FormularioDto>(
                count,
                formularios.MapToDtos(ObjectMapper)
            );
        }

        public async Task<FormularioDto> GetFormularioForEdit(EntityDto input)
        {
            var formulario = await _formularioRepository.GetAsync(input.Id);
            return formulario.MapTo<FormularioDto>();
        }

        [HttpPost]
        public async Task<FormularioDto> CreateOrUpdateFormulario(FormularioEditInput input)
        {
            int tenantId = 0;
            if (AbpSession.TenantId.HasValue)
                tenantId = AbpSession.TenantId.Value;
            if (input.Id == null)
            {
                Formulario formulario = input.MapTo<Formulario>();
                
                          formulario.TenantId = tenantId;
                
                formulario = await _formularioRepository.InsertAsync(formulario);
                // Saved immediately so the returned DTO includes the generated Id.
                await CurrentUnitOfWork.SaveChangesAsync();
                
                return formulario.MapTo<FormularioDto>();
            }
            else
            {
                var formulario = await _formularioRepository.GetAsync(input.Id.Value);
                input.MapTo(formulario);
                return (await _formularioRepository.UpdateAsync(formulario)).MapTo<FormularioDto>();
            }
        }

        public async Task DeleteFormulario(EntityDto input)
        {
            var formulario = await _formularioRepository.GetAsync(input.Id);
            await _formularioRepository.DeleteAsync(formulario);
        }
        #endregion
        #region Workflows

        [HttpPost]
        public async Task<PagedResultDto<WorkflowDto>> GetWorkflows(WorkflowListInput input)
        {
            int tenantId = 0;
            if (AbpSession.TenantId.HasValue)
                tenantId = AbpSession.TenantId.Value;
            // Lists workflows only. Their steps are not loaded here, only in GetWorkflow.
            var query = _workflowRepository.GetAll().Where(a => a.TenantId == tenantId);

            var count = await query.CountAsync();

            var workflows = await query
                .OrderByDescending(x => x.CreationTime)
                .PageBy(input)
                .ToListAsync();

            return new PagedResultDto<WorkflowDto>(
                count,
                workflows.MapToDtos(ObjectMapper)
            );
        }

        public async Task<WorkflowDto> GetWorkflow(EntityDto input)
        {
            var workflow = await _workflowRepository.GetAsync(input.Id);
            var workflowDto = workflow.MapTo<WorkflowDto>();
            // Steps are read with a separate query on WorkflowId and attached to the DTO, so the
            // result holds the workflow together with its steps.
            var pasos = await (from s in _workflowPasoRepository.GetAll() where s.WorkflowId == workflow.Id select s).ToListAsync();
            workflowDto.Pasos = pasos.MapTo<List<WorkflowPasoDto>>();
            return workflowDto;
        }

        [HttpPost]
        public async Task<WorkflowDto> CreateOrUpdateWorkflow(WorkflowEditInput input)
        {
            int tenantId = 0;
            if (AbpSession.TenantId.HasValue)
                tenantId = AbpSession.TenantId.Value;
            if (input.Id == null)
            {
                Workflow workflow = input.MapTo<Workflow>();
                
                          workflow.TenantId = tenantId;
                
                workflow = await _workflowRepository.InsertAsync(workflow);
                await CurrentUnitOfWork.SaveChangesAsync();
                
                return workflow.MapTo<WorkflowDto>();
            }
            else
            {
                var workflow = await _workflowRepository.GetAsync(input.Id.Value);
                input.MapTo(workflow);
                return (await _workflowRepository.UpdateAsync(workflow)).MapTo<WorkflowDto>();
            }
        }

        public async Task DeleteWorkflow(EntityDto input)
        {
            var workflow = await _workflowRepository.GetAsync(input.Id);
            // Steps are collected before anything is deleted, so the loop below works on a fixed
            // list.
            var pasos = await (from s in _workflowPasoRepository.GetAll() where s.WorkflowId == workflow.Id select s).ToListAsync();
            foreach (var paso in pasos)
            {
                // Each step is removed through DeleteWorkflowPaso before the workflow itself, so
                // no step is left pointing at a removed workflow. Each call reloads the step by
                // Id, costing one extra lookup per step.
                await DeleteWorkflowPaso(new EntityDto { Id = paso.Id });
            }
            await _workflowRepository.DeleteAsync(workflow);
        }
        #endregion
        #region Pasos

        public async Task<WorkflowPasoDto> GetWorkflowPaso(EntityDto input)
        {
            var workflowPaso = await _workflowPasoRepository.GetAsync(input.Id);
            return workflowPaso.MapTo<WorkflowPasoDto>();
        }

        [HttpPost]
        public async Task<WorkflowPasoDto> CreateOrUpdateWorkflowPaso(WorkflowPasoEditInput input)
        {
            if (input.Id == null)
            {
                WorkflowPaso workflowPaso = input.MapTo<WorkflowPaso>();
                
                          // Same tenant-0 fallback as the other create methods, written with the
                          // null-coalescing operator.
                          workflowPaso.TenantId = AbpSession.TenantId ?? 0;
                
                workflowPaso = await _workflowPasoRepository.InsertAsync(workflowPaso);
                await CurrentUnitOfWork.SaveChangesAsync();
                
                return workflowPaso.MapTo<WorkflowPasoDto>();
            }
            else
            {
                var workflowPaso = await _workflowPasoRepository.GetAsync(input.Id.Value);
                input.MapTo(workflowPaso);
                // Update path keeps the stored TenantId unless the input mapping changes it, since
                // only inserts set the tenant explicitly.
                return (await _workflowPasoRepository.UpdateAsync(workflowPaso)).MapTo<WorkflowPasoDto>();
            }
        }

        public async Task DeleteWorkflowPaso(EntityDto input)
        {
            var workflowPaso = await _workflowPasoRepository.GetAsync(input.Id);
            await _workflowPasoRepository.DeleteAsync(workflowPaso);
        }
        #endregion
    }
}
